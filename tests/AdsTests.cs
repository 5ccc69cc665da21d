/*
 * The start, the banner, the ad calls, the reward fallback, ads pausing the game, the interstitial
 * on resume and ad removal by purchase, through PluginManager down to the ads stand-in.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using com.common.android;
using Xunit;

public class AdsTests : Bridge
{
	[Fact]
	public void StartNamesThePluginManagerToTheAdsSdkAndTellsTheActivity()
	{
		Assert.Equal("[PluginManager]", Plugin.name);
		Assert.Contains("[AdsManager] setGameObjName([PluginManager])", Output);
		Assert.Contains("[LaunchActivity] unityIsReady", Output);
		// Expects GlobalManager to hold the very object that Launch created under the name
		// [AdsManager].
		Assert.True(GlobalManager.Instance.adsManager == GameObject.Find("[AdsManager]"));
	}

	[Fact]
	public void BannerShowsOnceTheGameSceneIsReached()
	{
		// Three seconds in the scene the launch leaves active must show no ad at all. After
		// switching to build index 1 ("Game" in Bridge's list), 1.6 seconds must show the banner,
		// type 2720, exactly once.
		RunFor(3);
		Assert.Empty(Ads.shown);

		SceneManager.LoadScene(1);
		RunFor(1.6f);
		Assert.Equal(new List<int> { 2720 }, Ads.shown);
	}

	[Fact]
	public void AdCallsReachTheAdsSdk()
	{
		// Both lines set stub options. Marking 2725 as unloaded makes ShowAd hand back the stub's
		// false, and GetAdId must return the id set here.
		Ads.adIds[2720] = "banner-id";
		Ads.notLoaded.Add(2725);

		Assert.True(Plugin.adsPlugin.ShowAd(2724));
		Assert.False(Plugin.adsPlugin.ShowAd(2725));
		// ShowInterstitialWithLoading takes no type; the shown list below expects it to ask the
		// SDK for 2722.
		Assert.True(Plugin.adsPlugin.ShowInterstitialWithLoading());
		Plugin.adsPlugin.RemoveAd(2720);
		Assert.Equal("banner-id", Plugin.adsPlugin.GetAdId(2720));
		Assert.Equal(new List<int> { 2724, 2722 }, Ads.shown);
		// The stub's removeAd adds nothing to shown and only prints, so the removal is checked
		// through Output.
		Assert.Contains("[AdsManager] removeAd(2720)", Output);
	}

	[Fact]
	public void InTheEditorAdsAreNeitherShownNorRemoved()
	{
		// Application.isEditor reads this field, and OSXEditor is one of its three editor values.
		// Bridge sets it back to Android for the next test.
		Application.platform = RuntimePlatform.OSXEditor;

		Assert.False(Plugin.adsPlugin.ShowAd(2720));
		Assert.False(Plugin.adsPlugin.ShowInterstitialWithLoading());
		Plugin.adsPlugin.RemoveAd(2720);
		Assert.Empty(Ads.shown);
		// The whole Output is searched, launch included, so no removeAd may have been printed at
		// any point.
		Assert.DoesNotContain("removeAd", Output);
	}

	/// <summary>
	/// Subscribes before any ad is shown and records each payout as its tag, amount and completion
	/// flag. The handler stays on Plugin for the rest of the test.
	/// </summary>
	List<string> Rewards()
	{
		List<string> rewards = new List<string>();
		Plugin.OnAdsRewardHandler += (tag, amount, complete) => rewards.Add(tag + " " + amount + " " + complete);
		return rewards;
	}

	[Fact]
	public void RewardAdShowsWhenLoadedAndPaysWhatTheSdkSays()
	{
		List<string> rewards = Rewards();

		// Nothing is listed in notLoaded, so the reward ad 2724 itself is shown. The payout's flag
		// follows the argument passed to OnRewarded, which gives "Reward 1 False".
		Assert.True(Plugin.ShowRewardAdOrShowCrossIfRewardNotReady());
		Plugin.OnRewarded(false);
		Assert.Equal(new List<int> { 2724 }, Ads.shown);
		Assert.Equal(new List<string> { "Reward 1 False" }, rewards);
	}

	[Fact]
	public void InterstitialInPlaceOfTheRewardPaysOnCollapseUnlessItFailed()
	{
		List<string> rewards = Rewards();
		// With 2724 unloaded, the interstitial 2722 stands in for it. The first collapse pays
		// "RewardCross 1 True" and the second pays nothing, so there is one payout per show.
		Ads.notLoaded.Add(2724);

		Assert.True(Plugin.ShowRewardAdOrShowCrossIfRewardNotReady());
		Plugin.OnAdsCollapsed(AdType.AdTypeInterstitialAds);
		Plugin.OnAdsCollapsed(AdType.AdTypeInterstitialAds);
		Assert.Equal(new List<string> { "RewardCross 1 True" }, rewards);

		Assert.True(Plugin.ShowRewardAdOrShowCrossIfRewardNotReady());
		// A failure before the collapse cancels that show's payout, so rewards keeps its single
		// entry.
		Plugin.OnAdsFailed(AdType.AdTypeInterstitialAds);
		Plugin.OnAdsCollapsed(AdType.AdTypeInterstitialAds);
		Assert.Single(rewards);
		Assert.Equal(new List<int> { 2722, 2722 }, Ads.shown);
	}

	[Fact]
	public void WithNeitherAdLoadedTheRewardIsRefusedWithAnAlert()
	{
		Ads.notLoaded.AddRange(new[] { 2722, 2724 });

		Assert.False(Plugin.ShowRewardAdOrShowCrossIfRewardNotReady());
		// Contains matches a part of the text, so the rest of the alert message is not checked.
		Assert.Contains("popAlertDialog(The video clip is not avaliable now.", Output);
	}

	[Fact]
	public void FullScreenAdPausesAndMutesTheGameUntilItCollapses()
	{
		List<string> events = new List<string>();
		Plugin.OnAdsLoadedHandler += type => events.Add("loaded " + type);
		Plugin.OnAdsFailedHandler += type => events.Add("failed " + type);
		Plugin.OnAdsShowHandler += type => events.Add("show " + type);
		Plugin.OnAdsRemoveHandler += type => events.Add("remove " + type);
		// Starting from a volume other than 1 shows that the earlier value is restored after the
		// collapse, rather than reset to 1.
		AudioListener.volume = 0.8f;

		Plugin.OnAdsLoaded(AdType.AdTypeInterstitialAds);
		Plugin.OnAdsExpanded(AdType.AdTypeInterstitialAds);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Plugin.CheckScreenAdIsShowed());
		Assert.True(Plugin.CheckAdIsShowed(AdType.AdTypeInterstitialAds));

		Plugin.OnAdsCollapsed(AdType.AdTypeInterstitialAds);
		// A failure arriving after the collapse must not undo the restore. The expected event
		// order is loaded, show on expand, remove on collapse, then failed.
		Plugin.OnAdsFailed(AdType.AdTypeInterstitialAds);
		Assert.Equal(0.8f, AudioListener.volume);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Plugin.CheckScreenAdIsShowed());
		Assert.False(Plugin.CheckAdIsShowed(AdType.AdTypeInterstitialAds));
		Assert.Equal(new List<string> { "loaded AdTypeInterstitialAds", "show AdTypeInterstitialAds", "remove AdTypeInterstitialAds", "failed AdTypeInterstitialAds" }, events);
	}

	[Fact]
	public void BannerNeitherPausesNorMutesNorCountsAsAScreenAd()
	{
		// Uses the same 0.8 start as the full-screen test, so an unchanged volume shows the banner
		// never mutes.
		AudioListener.volume = 0.8f;

		Plugin.OnAdsExpanded(AdType.AdTypeBannerAds);
		Assert.Equal(0.8f, AudioListener.volume);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Plugin.CheckScreenAdIsShowed());
		Assert.True(Plugin.CheckAdIsShowed(AdType.AdTypeBannerAds));
		Assert.False(Plugin.CheckAdIsShowed(AdType.AdTypeInterstitialAds));
	}

	[Fact]
	public void ComingBackShowsAnInterstitialInTheGameScene()
	{
		int resumes = 0;
		// Counts the broadcast GlobalManager receives when the activity stub's onResume sends
		// OnApplicationWillEnterForeground to [GlobalManager].
		GlobalManager.Instance.onAppResume.AddListener(() => resumes++);
		SceneManager.LoadScene(1);

		LaunchActivity.actInstance.onResume();
		Assert.Equal(new List<int> { 2722 }, Ads.shown);
		Assert.Equal(1, resumes);
	}

	[Fact]
	public void ComingBackShowsNoInterstitialInScene0DuringAPurchaseOverAnAdOrJustAfterOne()
	{
		int resumes = 0;
		GlobalManager.Instance.onAppResume.AddListener(() => resumes++);
		LaunchActivity.actInstance.onResume();

		SceneManager.LoadScene(1);
		Send("OnProductRequestBegin");
		LaunchActivity.actInstance.onResume();
		Send("OnProductRequestEnd");
		// Lets time pass after the request ends, so the resumes that follow are judged on the ad
		// alone.
		RunFor(1.1f);

		Plugin.OnAdsExpanded(AdType.AdTypeInterstitialAds);
		LaunchActivity.actInstance.onResume();
		Plugin.OnAdsCollapsed(AdType.AdTypeInterstitialAds);
		RunFor(0.9f);
		// There are four resumes without an interstitial: in scene 0, during a purchase, over an
		// open interstitial, and 0.9 s after it closes. Another 0.2 s later one is shown, so the
		// cutoff lies between those two run times.
		LaunchActivity.actInstance.onResume();
		Assert.DoesNotContain(2722, Ads.shown);

		RunFor(0.2f);
		LaunchActivity.actInstance.onResume();
		Assert.Contains(2722, Ads.shown);
		// Every onResume reaches onAppResume whether an ad follows or not: five calls give five
		// counts.
		Assert.Equal(5, resumes);
	}

	[Fact]
	public void BuyingAdRemovalRemovesEveryAdAndOutlivesARestart()
	{
		SceneManager.LoadScene(1);
		// Setting the property alone must make the SDK remove all four ad types.
		Plugin.IsAdRemovedByIAP = true;
		foreach (int adType in new[] { 2720, 2722, 2725, 2724 })
			Assert.Contains("[AdsManager] removeAd(" + adType + ")", Output);
		RunFor(2);
		Assert.Empty(Ads.shown);

		// Unlike Bridge's constructor, this restart is not followed by PlayerPrefs.DeleteAll. The
		// flag stored under IsAdRemovedByIAP is therefore still there for the second Launch to
		// read.
		EngineLoop.Restart();
		Assert.Equal(1, PlayerPrefs.GetInt("IsAdRemovedByIAP", 0));
		Launch();
		Assert.True(Plugin.IsAdRemovedByIAP);
		SceneManager.LoadScene(1);
		RunFor(2);
		LaunchActivity.actInstance.onResume();
		Assert.Empty(Ads.shown);
	}
}
