using UnityEngine;
using Xunit;

/// <summary>The stand-in's frame loop running a small scene of the project's scripts.</summary>
public class EngineTests
{
	[Fact]
	public void AnInvokeFiresAndAnUpdateMovesAScriptedObject()
	{
		Play.Start("level");
		var cover = Play.Find("ExtraCover");
		var walker = Play.Find("EnemyWalker");
		Vector3 start = walker.transform.position;
		Play.Do("wait 14.9");
		Assert.False(cover.activeSelf);
		Assert.NotEqual(start, walker.transform.position);
		Play.Do("wait 0.2");
		Assert.True(cover.activeSelf);
		Assert.Empty(Host.errors);
	}
}
