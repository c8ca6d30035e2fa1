/*
 * Drives the menu and ads scenes through Play and checks what each press leaves behind in scene
 * objects, the log, the screen and a few static flags. xUnit builds a new instance for each test,
 * so the constructor restarts the menu level before every test. Clicks name screen coordinates,
 * and waits advance game time between them. Application.loadedLevel tells which scene is loaded: 0
 * for the menu and 1 after Play.
 */
using UnityEngine;
using Xunit;

/// <summary>The menu and ads scenes.</summary>
public class MenuTests
{
	/// <summary>
	/// Screen positions of the menu buttons. The four lower buttons share the row at y 576 and sit
	/// 256 apart.
	/// </summary>
	const string Play_ = "click 640 324", Share = "click 256 576", Sound = "click 512 576", Help = "click 768 576", More = "click 1024 576";

	public MenuTests() => Play.Start("menu");

	[Fact]
	public void PlayShowsTheLoadingIndicatorAndLoadsTheLevel()
	{
		Play.Do("wait 0.1", Play_);
		Assert.True(Play.Logged("activity indicator: Large"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Play.Find("Sniper1"));
	}

	[Fact]
	public void HelpOpensAndItsBackButtonOrEscapeClosesIt()
	{
		// The click at 1152 108 hits the help screen's back button, which is why Help and helpback
		// both go inactive after it.
		Play.Do("wait 0.1", Help, "wait 0.1");
		Assert.True(Play.Find("Help").activeSelf);
		Assert.True(Play.Find("helpback").activeSelf);
		Play.Do("click 1152 108");
		Assert.False(Play.Find("Help").activeSelf);
		Assert.False(Play.Find("helpback").activeSelf);

		// Escape pressed while Help is open only closes Help. It opens no quit dialog and leaves
		// the static quit flag false.
		Play.Do(Help, "wait 0.1", "key Escape", "wait 0.1");
		Assert.False(Play.Find("Help").activeSelf);
		Assert.False(Play.Find("QUITDIALOG").activeSelf);
		Assert.False(quitdialogue.Quit);
	}

	[Fact]
	public void ShareAndMoreReachTheStore()
	{
		Play.Do("wait 0.1", Share, More);
		Assert.True(Play.Logged("share: OperationBurningDusk https://play.google.com/store/apps/details?id=com.example.app"));
		Assert.True(Play.Logged("open URL: https://play.google.com/store/apps/developer?id=Sample%20Developer&hl=en"));
	}

	[Fact]
	public void PressesDoNothingWhileTheQuitDialogIsOpen()
	{
		// Escape opens the quit dialog first, so the Help, Play and Share presses after it must
		// all be ignored. Help stays hidden, the level stays 0, nothing is shared and PLAY keeps a
		// zero scale.
		Play.Do("wait 0.1", "key Escape", Help, Play_, Share, "wait 0.1");
		Assert.False(Play.Find("Help").activeSelf);
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Play.Logged("share:"));
		Assert.Equal(Vector3.zero, Play.Find("PLAY").transform.localScale);
	}

	[Fact]
	public void SoundTogglesTheMusicAndFireByItsPressCount()
	{
		var music = Play.Get<AudioSource>("Main Camera");
		var fire = Play.Get<AudioSource>("Fire");
		Play.Do("wait 0.1");
		Assert.True(music.isPlaying && fire.isPlaying);
		// The state follows the press count: press 1 gives 1 % 2 = 1, so off; press 2 gives on;
		// press 3 gives off. Both sources, soundbool and the SOUND texture name must agree each
		// time.
		for (int press = 1; press <= 3; press++)
		{
			Play.Do(Sound);
			bool on = press % 2 == 0;
			Assert.Equal(on, music.isPlaying);
			Assert.Equal(on, fire.isPlaying);
			Assert.Equal(on, MainMenu.soundbool);
			Assert.True(Play.Shows("guitexture SOUND " + (on ? "sound on" : "sound off")));
		}
	}

	[Fact]
	public void TheSoundStateLastsAcrossLevels()
	{
		Play.Do("wait 0.1", Sound, Play_, "wait 0.1");
		Assert.False(Play.Get<AudioSource>("Music").isPlaying);
		// Escape and the click at 880 476 bring the game back to the menu, where the sound must
		// still be off.
		Play.Do("key Escape", "click 880 476", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Play.Get<AudioSource>("Main Camera").isPlaying);
		Assert.Equal("sound off", Play.Get<GUITexture>("SOUND").texture.name);

		Play.Do(Sound, Play_, "wait 0.1");
		Assert.True(Play.Get<AudioSource>("Music").isPlaying);
	}

	[Fact]
	public void EscapeOpensAndClosesTheQuitDialogAndYesQuits()
	{
		string[] dialog = { "QUITDIALOG", "QUITEXT", "YES", "NO" };
		Play.Do("wait 0.1", "key Escape");
		Assert.All(dialog, name => Assert.True(Play.Find(name).activeSelf));
		Play.Do("key Escape");
		Assert.All(dialog, name => Assert.False(Play.Find(name).activeSelf));

		// The click at 768 432 is NO. It closes the whole dialog, and menu buttons work again
		// afterwards.
		Play.Do("key Escape", "wait 0.1", "click 768 432");
		Assert.All(dialog, name => Assert.False(Play.Find(name).activeSelf));
		Play.Do(Help);
		Assert.True(Play.Find("Help").activeSelf);

		// The click at 512 432 is YES and is expected to log a quit.
		Play.Do("click 1152 108", "key Escape", "wait 0.1", "click 512 432");
		Assert.True(Play.Logged("quit"));
	}

	[Fact]
	public void TheMenuRequestsAnInterstitialAndABanner()
	{
		Play.Do("wait 0.1");
		Assert.True(Play.Logged("ad: Admob interstitial"));
		Assert.True(Play.Logged("ad: show banner"));
	}

	[Fact]
	public void EachAdsButtonRequestsItsAd()
	{
		Play.Start("ads");
		string[] ads = { "Leadbolt interstitial", "Chartboost interstitial", "Heyzap interstitial", "Admob interstitial", "show banner", "hide banner" };
		// The ad buttons form a column at x 640, 138 apart: i = 0 clicks y 164 and i = 5 clicks y
		// 854. Each click must return exactly one log line.
		for (int i = 0; i < ads.Length; i++)
			Assert.Equal(new[] { "ad: " + ads[i] }, Play.Do($"click 640 {164 + 138 * i}"));
	}

	[Fact]
	public void BackKeyShowsTheSpinnerAndLoadsTheMenu()
	{
		Play.Start("ads");
		Play.Do("wait 0.1", "key Escape");
		Assert.True(Play.Logged("activity indicator: Large"));
		Assert.Equal(0, Application.loadedLevel);
	}
}
