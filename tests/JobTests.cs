using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts and the stand-in keep statics, so every test starts from cleared PlayerPrefs and a
// fresh scene, and the tests run one at a time.
public class JobTests {

	StringWriter output = new StringWriter();

	public JobTests ()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Program.Build();
	}

	static void Do (params string[] lines)
	{
		foreach (string line in lines) Program.Do(line);
	}

	static GameObject Object (string name)
	{
		return GameObject.all.Find(g => g.name == name);
	}

	static T Get<T> (string name) where T : Component
	{
		return Object(name).GetComponent<T>();
	}

	[Fact]
	public void CoinPaysTenOnceHidesAndSpins ()
	{
		Do("enter Coin", "enter Coin", "bump Coin", "wait 1");
		Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
		Assert.False(Get<Renderer>("Coin").enabled);
		Assert.False(Get<Collider>("Coin").enabled);
		Assert.True(Object("CoinPopup").activeSelf);
		Assert.Contains("Coin plays sound coin", output.ToString());
		Assert.Contains("CoinCollect", output.ToString());
		// 50 degrees a second, for the scene's first frame and one second.
		Assert.Equal(51, Object("Coin").transform.eulerAngles.z, 1);
	}
}
