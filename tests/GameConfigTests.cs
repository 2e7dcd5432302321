/*
 * Tests GameConfig's static answers against the Application values each test sets: the translation
 * file per system language, platform checks and version keys, pack prices and rewards, and online
 * status. Also tests the ids that InitThirdPartyTools hands to the ad, video, Swrve and Adjust
 * components.
 */
using UnityEngine;
using Xunit;

public class GameConfigTests : SceneTest
{
	[Theory]
	[InlineData(SystemLanguage.French, "YR_LocaleFR")]
	[InlineData(SystemLanguage.Spanish, "YR_LocaleES-ES")]
	[InlineData(SystemLanguage.Portuguese, "YR_LocalePT-PT")]
	[InlineData(SystemLanguage.German, "YR_LocaleUS")]
	public void TranslationFileFollowsTheSystemLanguage(SystemLanguage language, string file)
	{
		// French, Spanish and Portuguese each get their own file; German, with no case of its own
		// here, falls back to the US file.
		Application.systemLanguage = language;
		Assert.Equal(file, GameConfig.GetTRFile());
	}

	[Fact]
	public void PlatformAnswersDefaultToIOS()
	{
		Application.platform = RuntimePlatform.Android;
		Assert.True(GameConfig.IsAndroid());
		Assert.False(GameConfig.IsIOS());
		Assert.Equal("Android", GameConfig.GetDevicePlatform());
		Assert.Equal("lastversion_android_number", GameConfig.ParseConfigGetLastVersionNumber());
		Assert.Equal("lastversion_android_mustupdate", GameConfig.ParseConfigGetLastVersionMustUpdate());

		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.Equal("iOS", GameConfig.GetDevicePlatform());
		Assert.False(GameConfig.IsEditor());

		// In the editor the platform name is "unknown", yet the version keys are the iOS ones, as
		// the test name says.
		Application.platform = RuntimePlatform.WindowsEditor;
		Assert.True(GameConfig.IsEditor());
		Assert.Equal("unknown", GameConfig.GetDevicePlatform());
		Assert.Equal("lastversion_ios_number", GameConfig.ParseConfigGetLastVersionNumber());
		Assert.Equal("lastversion_ios_mustupdate", GameConfig.ParseConfigGetLastVersionMustUpdate());
	}

	[Fact]
	public void PackLookupsGiveZeroAndWarnForAnUnknownId()
	{
		Assert.Equal(400, GameConfig.LivesGetPrice(GameConfig.LIVES_PACK_2));
		Assert.Equal(GameConfig.GAME_LIVES_NEW_DT, GameConfig.LivesGetNbLives(GameConfig.LIVES_PACK_4));
		Assert.Equal(30000, GameConfig.IAPGetReward(GameConfig.IAP_YRD_PACK_4));
		Assert.Equal(GameConfig.GAME_LIVES_NEW_DT, GameConfig.IAPGetLiveBonus(GameConfig.IAP_YRD_PACK_4));
		// Pack 1 has no live bonus: it gives 0, and unlike an unknown id it logs no warning.
		Assert.Equal(0, GameConfig.IAPGetLiveBonus(GameConfig.IAP_YRD_PACK_1));
		Assert.False(Logged(LogType.Warning, "No pack found"));

		// Unknown ids, null included, give 0 and a warning tagged by pack family, [Lives] or
		// [IAPManager].
		Assert.Equal(0, GameConfig.LivesGetPrice("lives_2"));
		Assert.Equal(0, GameConfig.LivesGetNbLives(null));
		Assert.Equal(0, GameConfig.IAPGetReward("yrd_pack_5"));
		Assert.Equal(0, GameConfig.IAPGetLiveBonus("yrd_pack_5"));
		Assert.True(Logged(LogType.Warning, "[Lives] No pack found with id : lives_2"));
		Assert.True(Logged(LogType.Warning, "[IAPManager] No pack found with id : yrd_pack_5"));
	}

	[Fact]
	public void OnlineUnlessTheNetworkIsNotReachable()
	{
		// Carrier data counts as online; only NotReachable is offline in these two cases.
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Assert.True(GameConfig.IsOnline());
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False(GameConfig.IsOnline());
	}

	[Fact]
	public void ThirdPartyToolsAreSetForAndroid()
	{
		Application.platform = RuntimePlatform.Android;
		AdManager ads = Make<AdManager>();
		VidCoin vidCoin = Make<VidCoin>();
		// Swrve is found through an object named SwrvePrefab; the next test leaves it out.
		SwrveComponent swrve = Make<SwrveComponent>("SwrvePrefab");

		GameConfig.InitThirdPartyTools();

		Assert.Equal(GameConfig.ADCOLONY_APPID_ANDROID, ads.AdColonyAppId);
		Assert.Equal(GameConfig.ADCOLONY_APPSTORE_ANDROID, ads.AdColonyAppVersionStoreDeclaration);
		Assert.Equal(GameConfig.ADCOLONY_ZONEID_ANDROID, ads.AdColonyZoneId);
		Assert.Equal(GameConfig.UNITYADS_APPID_ANDROID, ads.UnityAppId);
		// Vungle gets the iOS app id even on Android, while VidCoin gets the production ids.
		Assert.Equal(GameConfig.VUNGLE_APPID_IOS, ads.VungleAppIdIOS);
		Assert.Equal(GameConfig.VIDCOIN_PLACEMENT_BOSS_PROD, ads.VidCoinPlacementCode_boss);
		Assert.Equal(GameConfig.VIDCOIN_APPID_PROD, vidCoin.VidCoinGameId);
		Assert.Equal(GameConfig.SWRVE_APIKEY_ANDROID, swrve.ApiKey);
		Assert.Equal(GameConfig.STORENAME_GOOGLEPLAY, swrve.Config.AppStore);
		Assert.Equal(GameConfig.SWRVE_GCMPUSHNOTIFNAME, swrve.Config.GCMPushNotificationTitle);
		Assert.True(swrve.Initialised);
		Assert.Equal(GameConfig.ADJUST_APPTOKEN_ANDROID, Adjust.AppToken);
		Assert.Equal(com.adjust.sdk.AdjustUtil.AdjustEnvironment.Production, Adjust.Environment);
	}

	[Fact]
	public void WithoutSwrvePrefabTheErrorIsLoggedAndAdjustStillStarts()
	{
		// Without the Swrve object an error is logged, but the ad ids and the Adjust token are
		// still set, for iOS here.
		Application.platform = RuntimePlatform.IPhonePlayer;
		AdManager ads = Make<AdManager>();
		Make<VidCoin>();

		GameConfig.InitThirdPartyTools();

		Assert.Equal(GameConfig.ADCOLONY_APPID_IOS, ads.AdColonyAppId);
		Assert.Equal(GameConfig.UNITYADS_APPID_IOS, ads.UnityAppId);
		Assert.True(Logged(LogType.Error, "SWRVE - ERROR: can't find game object SwrvePrefab"));
		Assert.Equal(GameConfig.ADJUST_APPTOKEN_IOS, Adjust.AppToken);
	}
}
