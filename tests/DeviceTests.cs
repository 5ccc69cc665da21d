/*
 * Analytics, device utilities, the album, rating, the news popup, share callbacks, permission,
 * quitting, network state and screen capture, through PluginManager down to the Java stand-ins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using UnityEngine;
using com.common.android;
using com.common.android.analyticscenter;
using com.common.android.permission;
using Xunit;

public class DeviceTests : Bridge
{
	static InternalInterfaceManager Device { get { return InternalInterfaceManager.instance; } }

	[Fact]
	public void AnalyticsCallsReachTheAnalyticsSdk()
	{
		AnalyticsSDKScript analytics = Plugin.analyticsPlugin;
		analytics.StartSession(3);
		analytics.StartAllSessions();
		analytics.SendEvent("tap", "play");
		analytics.SendEvent("game", "win", "level", 7L);
		analytics.EndSession();
		analytics.SetDebugMode(true);
		// Debug mode is set both ways, so GetDebugMode has to follow the stub's field rather than
		// a fixed value.
		Assert.True(analytics.GetDebugMode());
		analytics.SetDebugMode(false);
		Assert.False(analytics.GetDebugMode());
		foreach (string call in new[] { "startSession(3)", "startAllSessions", "sendEvent(tap, play)", "sendEvent(game, win, level, 7)", "endSession" })
			Assert.Contains("[AnalyticsManager] " + call, Output);
	}

	[Fact]
	public void DeviceUtilitiesReachTheDeviceWithValuesFromItsSettings()
	{
		// A fresh folder holds one subfolder and one file under levels. listAssetFiles counts
		// entries of either kind, giving 2, and a missing folder gives 0.
		Device.assetsPath = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(Device.assetsPath, "levels", "one"));
		File.WriteAllText(Path.Combine(Device.assetsPath, "levels", "two.json"), "{}");
		// At 320 dpi the density is 320 / 160 = 2. The shorter side is 1600 / 2 = 800 dp, which is
		// at least 600, so the stub reports a tablet.
		Screen.width = 1600;
		Screen.height = 2560;
		Screen.dpi = 320;
		InternalSDKManagerScript sdk = Plugin.internalSDk;

		sdk.popAlertDialog("hello");
		sdk.makeToast("saved");
		sdk.refreshDCIM("/a.png");
		sdk.sendEmail("subject", "body");
		sdk.sendEmailAndFilePic("subject", "body", "/a.png");
		sdk.showMoreGames();
		sdk.endSession();
		Assert.Equal(NetworkInterface.GetIsNetworkAvailable(), sdk.checkNetworkAvailable());
		Assert.True(sdk.isTablet());
		Assert.Equal(2, sdk.densityScale());
		// The stub's getSdCardPath creates the folder before returning it, which is what
		// Directory.Exists checks.
		Assert.Equal(Device.sdCardPath, sdk.getSDCardPath());
		Assert.True(Directory.Exists(Device.sdCardPath));
		Assert.Equal(2, sdk.listAssetFiles("levels"));
		Assert.Equal(0, sdk.listAssetFiles("none"));
		// The wrapper and stub names differ: sendEmail prints as sendMailByIntent and
		// showMoreGames as showMoreGame.
		foreach (string call in new[] { "popAlertDialog(hello)", "makeToast(saved)", "refreshDCIM(/a.png)", "sendMailByIntent(subject, body)", "sendEmailAndFilePic(subject, body, /a.png)", "showMoreGame", "endSession" })
			Assert.Contains("[InternalInterfaceManager] " + call, Output);
	}

	[Fact]
	public void OffDeviceTheWrappersCallNothingAndGiveTheirDefaults()
	{
		// WindowsPlayer is neither Android nor an editor value. Output must stay exactly as
		// before, and the wrappers must return their defaults. Among those defaults, GetDebugMode
		// gives true while the other queries give false, 0 or empty.
		Application.platform = RuntimePlatform.WindowsPlayer;
		string before = Output;

		Plugin.internalSDk.popAlertDialog("hello");
		Plugin.analyticsPlugin.StartSession(1);
		Plugin.iapPlugin.PurchaseById("noads", SkuType.Managed);
		Plugin.RequestPermission();
		Plugin.internalSDk.saveToAlbum(new byte[] { 1 }, 1, "off");
		Assert.Equal(string.Empty, Plugin.adsPlugin.GetAdId(2720));
		Assert.True(Plugin.analyticsPlugin.GetDebugMode());
		Assert.False(Plugin.internalSDk.checkNetworkAvailable());
		Assert.False(Plugin.internalSDk.isTablet());
		Assert.Equal(0, Plugin.internalSDk.densityScale());
		Assert.Equal(string.Empty, Plugin.internalSDk.getSDCardPath());
		Assert.Equal(0, Plugin.internalSDk.listAssetFiles("levels"));
		Assert.False(Plugin.HasRated());
		Assert.Equal(before, Output);
	}

	[Fact]
	public void SavingAPictureWritesItUnderTheSdCardAndRefreshesTheAlbum()
	{
		// A new folder under a fresh temp directory ensures that Pictures holds only this test's
		// file.
		Device.sdCardPath = Path.Combine(Directory.CreateTempSubdirectory().FullName, "sdcard");
		byte[] picture = { 137, 80, 78, 71 };

		Plugin.internalSDk.saveToAlbum(picture, picture.Length, "Pictures");
		string[] saved = Directory.GetFiles(Path.Combine(Device.sdCardPath, "Pictures"));
		Assert.Single(saved);
		// The saved name must be fourteen digits followed by .png, after either path separator.
		Assert.Matches(@"[/\\]\d{14}\.png$", saved[0]);
		Assert.Equal(picture, File.ReadAllBytes(saved[0]));
		// The expected refreshDCIM argument joins the folder and file with "/", whatever separator
		// this machine uses.
		Assert.Contains("refreshDCIM(" + Device.sdCardPath + "/Pictures/", Output);
	}

	[Fact]
	public void RatingOpensTheStorePageAndIsRememberedWhileTheViewIsTracked()
	{
		// The stub's rated flag starts false on each new instance and turns true only through
		// rateUs.
		Assert.False(Plugin.HasRated());
		Plugin.RateUs();
		Assert.Contains("rateUs: store page opened", Output);
		Assert.True(Plugin.HasRated());

		// isShowRate follows the two store-view callbacks on its own, separately from HasRated.
		Send("willShowStoreProductViewController");
		Assert.True(Plugin.isShowRate);
		Send("dismissedStoreProductViewController");
		Assert.False(Plugin.isShowRate);
	}

	[Fact]
	public void NewsPopupIsUpFromItsShowUntilItCloses()
	{
		// Each closing callback is tried after a fresh show. The stub's doNewsBlast sends
		// NBViewDidShow to the name it was given, so the flag rises without any Send.
		foreach (string close in new[] { "NBViewDidNotShow", "NBViewDidClickCancel", "viewDidClickOK" }) {
			Assert.NotNull(Plugin.newsBlast);
			Plugin.internalSDk.doNewsBlast();
			Assert.True(Plugin.newsblastIsShow);
			Send(close);
			Assert.False(Plugin.newsblastIsShow);
		}
	}

	[Fact]
	public void ShareAndSaveCallbacksRaiseTheirEvents()
	{
		List<string> events = new List<string>();
		Plugin.OnShareDidSuccessed += () => events.Add("shared");
		Plugin.OnShareDidFailed += () => events.Add("share failed");
		Plugin.OnImageSaveSuccessed += () => events.Add("saved");
		Plugin.OnImageSaveFailed += () => events.Add("save failed");
		Assert.NotNull(Plugin.sharePlugin);

		foreach (string answer in new[] { "OnShareSuccessed", "OnShareFailed", "OnSaveImageSuccessed", "OnSaveImageFailed" })
			Send(answer);
		// The four answers are sent in order, and each must raise only its own event.
		Assert.Equal(new List<string> { "shared", "share failed", "saved", "save failed" }, events);
	}

	[Fact]
	public void PermissionAnswersGrantedOrDenied()
	{
		List<bool> answers = new List<bool>();
		// Assigned with = rather than +=, so this callback replaces any earlier one.
		Plugin.OnPermissionAction = granted => answers.Add(granted);

		Plugin.RequestPermission();
		PermissionHelper.instance.denied.Add(8388608L);
		// Denying the permission after the first request makes only the second answer false. The
		// granted line shows the request code 100 together with the permission value.
		Plugin.RequestPermission();
		Assert.Equal(new List<bool> { true, false }, answers);
		Assert.Contains("requestRuntimePermissionsForUnity3D(100, 8388608): granted", Output);
	}

	[Fact]
	public void QuitGoesToTheActivity()
	{
		Plugin.QuitGame();
		Assert.Contains("[LaunchActivity] quitGame", Output);
	}

	[Fact]
	public void NetworkStateFollowsThisMachine()
	{
		bool available = NetworkInterface.GetIsNetworkAvailable();
		Assert.Equal(available, PluginManager.netAvailable);
		Assert.Equal(available, PluginManager.isWifi);
	}

	[Fact]
	public void ScreenCaptureIsTheSizeOfTheScreen()
	{
		Screen.width = 720;
		Screen.height = 1280;
		// The capture is expected to take its size from Screen, so this must give 720 by 1280.
		Texture2D texture = PelriLorInternalAdapter.getInstance().getTexture2D();
		Assert.Equal(720, texture.width);
		Assert.Equal(1280, texture.height);
	}
}
