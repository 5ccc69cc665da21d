/*
 * Banner placement and size, screen events, entering a module and the more-games page, through
 * PluginManager and ModuleManager down to the stand-ins.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using com.common.android.moregames;
using Xunit;

public class ModuleTests : Bridge
{
	[Fact]
	public void SetPositionPlacesTheAd()
	{
		// The call is expected to reach the output log with both arguments unchanged.
		Plugin.adsPlugin.SetPosition(2720, 1);
		Assert.Contains("[AdsManager] setBannerPosition(2720, 1)", Output);
	}

	[Fact]
	public void BannerSizeComesFromTheAdsSdkOnDeviceOnly()
	{
		// With a width of 1080 and a dpi of 480, the expected banner size is 1080 by 150.
		Screen.width = 1080;
		Screen.dpi = 480;
		Vector2 size = Plugin.adsPlugin.GetBannerSize();
		Assert.Equal(1080, size.x);
		Assert.Equal(150, size.y);

		// After the platform switches to a Windows player, the two sides of the size are expected
		// to add up to zero.
		Application.platform = RuntimePlatform.WindowsPlayer;
		size = Plugin.adsPlugin.GetBannerSize();
		Assert.Equal(0, size.x + size.y);
	}

	[Fact]
	public void ScreenEventReachesTheAnalyticsSdk()
	{
		Plugin.analyticsPlugin.SendScreenEvent("Shop");
		Assert.Contains("[AnalyticsManager] sendScreenEvent(Shop)", Output);
	}

	[Fact]
	public void EnteringAModuleShowsTheInterstitialFirstWhenAskedThenLoadsIt()
	{
		// Passing true shows one interstitial before the scene loads, and "Puzzle" is expected to
		// load as build index 2.
		ModuleManager.Instance.EnterModule("Puzzle", true);
		Assert.Equal(new List<int> { 2722 }, Ads.shown);
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);

		// Entering without the flag shows no interstitial, and once IsAdRemovedByIAP is set the
		// flag shows none either, so shown keeps only the first entry.
		ModuleManager.Instance.EnterModule("Game");
		Plugin.IsAdRemovedByIAP = true;
		ModuleManager.Instance.EnterModule("Main", true);
		Assert.Single(Ads.shown);
		Assert.Equal("Main", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void MoreGamesCallsReachTheMoreGamesPage()
	{
		MoreGamesManager.instance.buttonImagePath = "/img/button.png";
		MoreGamesManager.instance.smallButtonImagePath = "/img/small.png";
		// The empty middle path is expected to be left out of getIconsPath, while
		// getFirstAppIconPath returns the first path.
		MoreGamesManager.instance.iconPaths.AddRange(new[] { "/img/a.png", "", "/img/b.png" });
		MoreGameManagerScript moreGame = Plugin.moreGame;

		moreGame.setGameObjectNameForMGM("MoreGameButton");
		moreGame.refresh();
		moreGame.show(2);
		Assert.Equal("/img/button.png", moreGame.getButtonImagePath());
		Assert.Equal("/img/small.png", moreGame.getSmallButtonImagePath());
		Assert.Equal("/img/a.png", moreGame.getFirstAppIconPath());
		Assert.Equal(new List<string> { "/img/a.png", "/img/b.png" }, moreGame.getIconsPath());
		foreach (string call in new[] { "setGameObjName(MoreGameButton)", "init", "show(2): more-games page opened" })
			Assert.Contains("[MoreGamesManager] " + call, Output);
	}

	[Fact]
	public void MoreGameButtonRemovesItselfAtStart()
	{
		GameObject button = new GameObject("MoreGame");
		button.AddComponent<MoreGameButton>();
		// One frame runs the button's start-up code, after which the object is expected to be
		// destroyed and not findable by name.
		EngineLoop.RunFrame();
		Assert.True(button == null);
		Assert.Null(GameObject.Find("MoreGame"));
		// A further second of running must produce no MoreGamesManager output at all.
		RunFor(1);
		Assert.DoesNotContain("MoreGamesManager", Output);
	}
}
