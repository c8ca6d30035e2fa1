/*
 * Runs the scenes through the Play helper. One test checks in the level scene that EnemyWalker
 * moves and that ExtraCover appears between 14.9 and 15.1 s. The other runs each of four scenes
 * for 90 s without errors.
 */
using UnityEngine;
using Xunit;

/// <summary>The stand-in's frame loop running the example's scenes of the project's scripts.</summary>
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
	}

	[Theory]
	[InlineData("menu")]
	[InlineData("level")]
	[InlineData("traffic")]
	[InlineData("ads")]
	public void EachSceneBuildsAndRunsWithoutAnError(string level)
	{
		Play.Start(level);
		Play.Do("wait 90");
		// Array.IndexOf gives -1 for a name that is not in Game.Levels.
		Assert.Equal(System.Array.IndexOf(Game.Levels, level), Application.loadedLevel);
		Assert.Empty(Host.errors);
	}
}
