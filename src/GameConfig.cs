/*
 * Static settings holder: compile-time constants plus helpers that pick values from them.
 * GetTRFile chooses a language file, GetUserXMLPath builds the save path, and the lookups map a
 * pack id string to price, lives, currency reward or lives bonus. Wherever values differ by
 * platform, iOS is the default and Android overrides it, so the editor and any other platform get
 * the iOS values. InitThirdPartyTools configures ad networks, then Swrve, then Adjust. The first
 * two search the loaded scene for their objects, so it must run after those objects exist.
 */
using UnityEngine;

public class GameConfig {
    /***************************************
     * DEV CONFIG
     ***************************************/
    public const bool DEV_MODE						= false;
	public const int GAME_VERSION					= 108;
	
	/// <summary>
	/// All cheat flags are const and false; turning one on means rebuilding the game.
	/// </summary>
	public const bool CHEAT_UNLOCK_ALL_TRICKS 		= false;
	public const bool CHEAT_UNLOCK_ALL_SHOP_ITEMS 	= false;
	public const bool CHEAT_UNLOCK_ALL_TUTORIALS	= false;
	public const bool CHEAT_UNLOCK_ALL_SPOTS		= false;
	public const bool CHEAT_CANT_LOSE_LIVES			= false;
	public const bool CHEAT_CANT_LOSE_YRC			= false;
    public const bool CHEAT_UNLOCK_ALL_CAMERAS      = false;

    // MULTILINGUAL
    public const bool TR_TEST                       = false; // ACTIVATE MULTI-LANGUAGUE TEST
    public const string TR_TEST_FILE                = "YR_LocaleES-ES"; // File for multilanguage test
    /// <summary>
    /// Returned by GetTRFile for every system language other than French, Spanish and Portuguese.
    /// </summary>
    public const string TR_DEFAULT_FILE             = "YR_LocaleUS";
    public const string TR_FILE_FR                  = "YR_LocaleFR";
    public const string TR_FILE_PT                  = "YR_LocalePT-PT";
    public const string TR_FILE_ES                  = "YR_LocaleES-ES";
	
	/// <summary>
	/// Starting balance of 500.
	/// </summary>
	public const int GAME_INIT_YRD_BALANCE 			= 500;
	/// <summary>
	/// Joined to Application.persistentDataPath by GetUserXMLPath.
	/// </summary>
	public const string GAME_SAVE_XML_FILENAME 		= "user_config.xml";
	
	/// <summary>
	/// Upper bound on lives.
	/// </summary>
	public const int GAME_LIVES_MAX					= 20;
	/// <summary>
	/// Also reused as the lives count of LIVES_PACK_4 and as the lives bonus of IAP_YRD_PACK_4, so
	/// changing this delay changes both rewards too. At 100 it matches the "lives_100" pack id.
	/// </summary>
	public const int GAME_LIVES_NEW_DT				= 100; // daily refill delay in minutes
	
    // IAP
    public const string IAP_ANDROID_BASE64KEY       = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	/// <summary>
	/// Matched by exact string in IAPGetReward and IAPGetLiveBonus; any other string falls to their
	/// default branch and yields 0.
	/// </summary>
	public const string IAP_YRD_PACK_1	            = "yrd_pack_1";
	public const string IAP_YRD_PACK_2              = "yrd_pack_2";
	public const string IAP_YRD_PACK_3              = "yrd_pack_3";
	public const string IAP_YRD_PACK_4              = "yrd_pack_4";
	
	/// <summary>
	/// Matched by exact string in LivesGetPrice and LivesGetNbLives.
	/// </summary>
	public const string LIVES_PACK_1 			    = "lives_1";
	public const string LIVES_PACK_2 				= "lives_10";
	public const string LIVES_PACK_3	            = "lives_25";
    public const string LIVES_PACK_4                = "lives_100";
	
	public const string YRC_CURRENCY_CODE  			= "YRC";
	public const string YRC_CURRENCY_NAME 	        = "ZalnoNor Cash";
	
	public const float SHOP_MESH_ROTATION_SPEED 	= 1.5f;
	public const string SHOP_PRODUCT_JSON_FILE 		= "Default_ProductsJSON";
	public const string SHOP_DEFAULT_TYPE 			= "bodyboard";
	public const int SHOP_HIDDEN_WEIGHT 			= -99; // weight at wich a shop item are automatically hidden

	/// <summary>
	/// Passed to Swrve as the app store name, chosen by platform.
	/// </summary>
	public const string STORENAME_IOS				= "apple";
	public const string STORENAME_GOOGLEPLAY		= "google";

    // ADJUST
    public const string ADJUST_APPTOKEN_ANDROID     = "YOUR_ADJUST_APP_TOKEN_ANDROID";
    public const string ADJUST_APPTOKEN_IOS         = "YOUR_ADJUST_APP_TOKEN_IOS";
    /// <summary>
    /// Passed unchanged as the buffering flag of Adjust.appDidLaunch.
    /// </summary>
    public const bool ADJUST_EVENT_BUFFERING        = false;

    // SWRVE
    public const int SWRVE_GAMEID_ANDROID           = 0;
    public const int SWRVE_GAMEID_IOS               = 0;
    public const string SWRVE_APIKEY_ANDROID        = "YOUR_SWRVE_API_KEY_ANDROID";
    public const string SWRVE_APIKEY_IOS            = "YOUR_SWRVE_API_KEY_IOS";
    public const string SWRVE_GCMSENDERID            = "YOUR_GCM_SENDER_ID";
    /// <summary>
    /// Set as the title of Swrve push notifications.
    /// </summary>
    public const string SWRVE_GCMPUSHNOTIFNAME      = "The Journey";
	
	public const string PARSE_APP_ID 			    = "YOUR_PARSE_APP_ID";
	public const string PARSE_DOTNET_KEY 		    = "YOUR_PARSE_DOTNET_KEY";
	
	public const string FB_APP_ID 				    = "YOUR_FACEBOOK_APP_ID";
	public const string FB_PERMISSIONS            	= "email, user_friends";
	
	// AD COLONY
    public const string ADCOLONY_APPID_ANDROID      = "YOUR_ADCOLONY_APP_ID_ANDROID";
    public const string ADCOLONY_APPID_IOS          = "YOUR_ADCOLONY_APP_ID_IOS";

    /// <summary>
    /// Handed unchanged to AdManager as the AdColony store declaration for the platform.
    /// </summary>
    public const string ADCOLONY_APPSTORE_ANDROID   = "version:1.1,store:google";
    public const string ADCOLONY_APPSTORE_IOS       = "version:1.1,store:apple";

    public const string ADCOLONY_ZONEID_ANDROID     = "YOUR_ADCOLONY_ZONE_ID_ANDROID";
    public const string ADCOLONY_ZONEID_IOS         = "YOUR_ADCOLONY_ZONE_ID_IOS";

    // VUNGLE
    public const string VUNGLE_APPID_ANDROID        = "YOUR_VUNGLE_APP_ID_ANDROID";
    public const string VUNGLE_APPID_IOS            = "YOUR_VUNGLE_APP_ID_IOS";

    // UNITY ADS
    public const string UNITYADS_APPID_ANDROID      = "YOUR_UNITYADS_APP_ID_ANDROID";
    public const string UNITYADS_APPID_IOS          = "YOUR_UNITYADS_APP_ID_IOS";

    // VIDCOIN
    public const string VIDCOIN_APPID_DEV           = "YOUR_VIDCOIN_APP_ID_DEV";
    public const string VIDCOIN_APPID_PROD          = "YOUR_VIDCOIN_APP_ID_PROD";
        
    public const string VIDCOIN_PLACEMENT_LIFE_DEV    = "YOUR_VIDCOIN_PLACEMENT_LIFE_DEV";
    public const string VIDCOIN_PLACEMENT_LIFE_PROD   = "YOUR_VIDCOIN_PLACEMENT_LIFE_PROD";
    
    public const string VIDCOIN_PLACEMENT_BOOST_DEV   = "YOUR_VIDCOIN_PLACEMENT_BOOST_DEV";
    public const string VIDCOIN_PLACEMENT_BOOST_PROD  = "YOUR_VIDCOIN_PLACEMENT_BOOST_PROD";
    
    public const string VIDCOIN_PLACEMENT_BOSS_DEV   = "YOUR_VIDCOIN_PLACEMENT_BOSS_DEV";
    public const string VIDCOIN_PLACEMENT_BOSS_PROD  = "YOUR_VIDCOIN_PLACEMENT_BOSS_PROD";

    // PARSE CLOUD CODE CONFIG

    public const string PARSE_APPCONFIG_LASTVERSION_NUMBER_IOS			= "lastversion_ios_number";
    public const string PARSE_APPCONFIG_LASTVERSION_NUMBER_ANDROID		= "lastversion_android_number";
    public const string PARSE_APPCONFIG_LASTVERSION_MUSTUPDATE_IOS		= "lastversion_ios_mustupdate";
    public const string PARSE_APPCONFIG_LASTVERSION_MUSTUPDATE_ANDROID	= "lastversion_android_mustupdate";
	
	/**
	 * Get which translation file to use
	 */
	public static string GetTRFile()
	{
        // The switch has no default branch, so any unlisted language keeps the default. For
        // example French gives "YR_LocaleFR" and German gives "YR_LocaleUS".
        string tr = TR_DEFAULT_FILE;

        Debug.Log("[Localization] Language detected = " + Application.systemLanguage.ToString());
        switch (Application.systemLanguage)
        {
            case SystemLanguage.French:
                tr = TR_FILE_FR;
            break;
            case SystemLanguage.Spanish:
                tr = TR_FILE_ES;
            break;
            case SystemLanguage.Portuguese:
                tr = TR_FILE_PT;
            break;
        }

        return tr;
	}

	
	public static string GetUserXMLPath()
	{
        // Points into Unity's per-app writable folder, giving persistentDataPath followed by
        // "/user_config.xml".
        return Application.persistentDataPath + "/" + GAME_SAVE_XML_FILENAME;
	}
	
	/**
	 * Return online status
	 */
	public static bool IsOnline()
	{
        return ConnexionState.IsOnline;
    }

    /**
     * Is in dev mode or not
     */
    public static bool IsDevMode()
    {
        // Returns the const, so any code branching on it is fixed when the game is built.
        return DEV_MODE;
    }
    public static bool IsProdMode()
    {
        return !IsDevMode();
    }

    /**
	 * Is the game running in web player
	 */
    public static bool IsWebPlayer()
    {
        return Application.isWebPlayer;
    }

    /**
     * Is the game running in the editor
     */
    public static bool IsEditor()
    {
        // Only the macOS and Windows editors count; any other editor platform returns false.
        return (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor);
    }

    /**
     * Is the game running on an iOs device
     */
    public static bool IsIOS()
    {
        return (Application.platform == RuntimePlatform.IPhonePlayer);
    }

    /**
     * Is the game running on an Android device
     */
    public static bool IsAndroid()
    {
        return (Application.platform == RuntimePlatform.Android);
    }

    /// <summary>
    /// The editor and every other platform fall through to "unknown".
    /// </summary>
    public static string GetDevicePlatform()
    {
        if (IsIOS()) return "iOS";
        if (IsAndroid()) return "Android";

        return "unknown";
    }

    /***************************************
     * LIVES IAP
     ***************************************/

    public static int LivesGetPrice(string _packId)
    {
        // An unknown id, null included, reaches default, logs a warning and returns 0, so 0 also
        // means "no such pack". Example: "lives_10" costs 400 for 10 lives, which is 40 per life
        // against 50 for the single pack.
        switch (_packId)
        {
            case LIVES_PACK_1:
                return 50;
            case LIVES_PACK_2:
                return 400;
            case LIVES_PACK_3:
                return 800;
            case LIVES_PACK_4:
                return 2000;
            default:
                Debug.LogWarning("[Lives] No pack found with id : " + _packId);
                return 0;
        }
    }

    /// <summary>
    /// Same ids and same 0-on-unknown rule as LivesGetPrice, so a price and its lives count come
    /// from matching cases.
    /// </summary>
    public static int LivesGetNbLives(string _packId)
    {
        switch (_packId)
        {
            case LIVES_PACK_1:
                return 1;
            case LIVES_PACK_2:
                return 10;
            case LIVES_PACK_3:
                return 25;
            case LIVES_PACK_4:
                // The count is taken from the refill-delay constant, currently 100.
                return GameConfig.GAME_LIVES_NEW_DT;
            default:
                Debug.LogWarning("[Lives] No pack found with id : " + _packId);
                return 0;
        }
    }

    /// <summary>
    /// Currency granted per purchase pack, with 0 and a warning for an unknown id. Example:
    /// "yrd_pack_4" gives 30000, and IAPGetLiveBonus adds 100 lives for the same pack.
    /// </summary>
    public static int IAPGetReward(string _packId)
    {
        switch (_packId)
        {
            case IAP_YRD_PACK_1:
                return 2000;
            case IAP_YRD_PACK_2:
                return 6000;
            case IAP_YRD_PACK_3:
                return 14000;
            case IAP_YRD_PACK_4:
                return 30000;
            default:
                Debug.LogWarning("[IAPManager] No pack found with id : " + _packId);
                return 0;
        }
    }

    public static string ParseConfigGetLastVersionNumber()
    {
        // iOS key by default, swapped for the Android key only on Android, so the editor gets the
        // iOS key.
        string configKey = PARSE_APPCONFIG_LASTVERSION_NUMBER_IOS;
		
		if(IsAndroid())
		  configKey = PARSE_APPCONFIG_LASTVERSION_NUMBER_ANDROID;
        return configKey;
    }

    public static string ParseConfigGetLastVersionMustUpdate()
    {
        string configKey = PARSE_APPCONFIG_LASTVERSION_MUSTUPDATE_IOS;
		
		if(IsAndroid())
		  configKey = PARSE_APPCONFIG_LASTVERSION_MUSTUPDATE_ANDROID;
        return configKey;
    }

    /// <summary>
    /// Only the largest pack carries a lives bonus; the first three are listed so that they return
    /// 0 without the unknown-id warning.
    /// </summary>
    public static int IAPGetLiveBonus(string _packId)
    {
        switch (_packId)
        {
            case IAP_YRD_PACK_1:
            case IAP_YRD_PACK_2:
            case IAP_YRD_PACK_3:
                return 0;
            case IAP_YRD_PACK_4:
                return GameConfig.GAME_LIVES_NEW_DT;
            default:
                Debug.LogWarning("[IAPManager] No pack found with id : " + _packId);
                return 0;
        }
    }

    /***************************************
     * THIRD PARTY
     ***************************************/

    /**
     * Init all third party tools
     */ 
    public static void InitThirdPartyTools()
    {
        Debug.Log("[InitThirdPartyTools] Start");

        // Order of setup: ad networks, then Swrve, then Adjust. A missing Swrve object or a failed
        // Swrve Init only logs, so Adjust still starts.
        InitThirdPartyTools_AdNetworks();
        InitThirdPartyTools_Swrve();
        InitThirdPartyTools_Adjust();

        Debug.Log("[InitThirdPartyTools] End");
    }

    protected static void InitThirdPartyTools_AdNetworks()
    {
        Debug.Log("[InitThirdPartyTools] AD NETWORKS - Start");

        // FindObjectOfType finds only active objects. With no AdManager, ad network setup does
        // nothing except log Start and End.
        AdManager admanager = Object.FindObjectOfType<AdManager>();

        if (admanager != null)
        {
            // Default = IOS / Override for Android
            admanager.AdColonyAppId = ADCOLONY_APPID_IOS;
            admanager.AdColonyAppVersionStoreDeclaration = ADCOLONY_APPSTORE_IOS;
            admanager.AdColonyZoneId = ADCOLONY_ZONEID_IOS;

            if (IsAndroid())
            {
                admanager.AdColonyAppId = ADCOLONY_APPID_ANDROID;
                admanager.AdColonyAppVersionStoreDeclaration = ADCOLONY_APPSTORE_ANDROID;
                admanager.AdColonyZoneId = ADCOLONY_ZONEID_ANDROID;
            }

            // Vungle receives both platform ids at once, unlike AdColony and Unity Ads, which
            // receive only the current platform's value.
            admanager.VungleAppIdIOS = VUNGLE_APPID_IOS;
            admanager.VungleAppIdAndroid = VUNGLE_APPID_ANDROID;

            admanager.UnityAppId = UNITYADS_APPID_IOS;

            if (IsAndroid())
            {
                admanager.UnityAppId = UNITYADS_APPID_ANDROID;
            }
            
            // DEV_MODE is false, so these prod values are the ones kept.
            admanager.VidCoinAppId = VIDCOIN_APPID_PROD;
            admanager.VidCoinPlacementCode_life = VIDCOIN_PLACEMENT_LIFE_PROD;
            admanager.VidCoinPlacementCode_boss = VIDCOIN_PLACEMENT_BOSS_PROD;
            admanager.VidCoinPlacementCode_boost = VIDCOIN_PLACEMENT_BOOST_PROD;
            
            if (IsDevMode())
            {
                admanager.VidCoinAppId = VIDCOIN_APPID_DEV;
                admanager.VidCoinPlacementCode_life = VIDCOIN_PLACEMENT_LIFE_DEV;
                admanager.VidCoinPlacementCode_boss = VIDCOIN_PLACEMENT_BOSS_DEV;
                admanager.VidCoinPlacementCode_boost = VIDCOIN_PLACEMENT_BOOST_DEV;
            }

            // Expects a VidCoin component to be loaded whenever an AdManager is. Its game id is
            // copied from the value just chosen, so it follows the dev or prod choice.
            VidCoin vidcoin = Object.FindObjectOfType<VidCoin>();
            vidcoin.VidCoinGameId = admanager.VidCoinAppId;
        }

        Debug.Log("[InitThirdPartyTools] AD NETWORKS - End");
    }

    protected static void InitThirdPartyTools_Swrve()
    {
        Debug.Log("[InitThirdPartyTools] SWRVE - Start");

        // init SWRVE
        GameObject swrve = GameObject.Find("SwrvePrefab");

        if (swrve != null)
        {
            SwrveComponent swrveComponent = swrve.GetComponent<SwrveComponent>();
           
            // iOS values are the default; only Android replaces all three.
            string store = GameConfig.STORENAME_IOS;
            string api = GameConfig.SWRVE_APIKEY_IOS;
            int gameId = GameConfig.SWRVE_GAMEID_IOS;

            // Default is IOS / Override for Android
            if (GameConfig.IsAndroid())
            {
                api = GameConfig.SWRVE_APIKEY_ANDROID;
                gameId = GameConfig.SWRVE_GAMEID_ANDROID;
                store = GameConfig.STORENAME_GOOGLEPLAY;
            }

            // API key, game id and config are set on the component before Init is called.
            swrveComponent.ApiKey = api;
            swrveComponent.GameId = gameId;
            swrveComponent.Config.AppStore = store;
            swrveComponent.Config.GCMSenderId = GameConfig.SWRVE_GCMSENDERID;
            swrveComponent.Config.GCMPushNotificationTitle = GameConfig.SWRVE_GCMPUSHNOTIFNAME;
            
            try
            {
                // Init is called through SwrveComponent.Instance rather than the local component.
                // The catch swallows any exception and logs it, so setup continues.
                SwrveComponent.Instance.Init(gameId, api);
            }
            catch
            {
                Debug.LogError("[InitThirdPartyTools] SWRVE - ERROR: error while init");
            }
        } 
        else
        {
            // Swrve is skipped and only an error is logged; Adjust setup still follows.
            Debug.LogError("[InitThirdPartyTools] SWRVE - ERROR: can't find game object SwrvePrefab");
        }

        Debug.Log("[InitThirdPartyTools] SWRVE - End");
    }

    protected static void InitThirdPartyTools_Adjust()
    {
        Debug.Log("[InitThirdPartyTools] ADJUST - Start");

        // Token picked by platform, with iOS as the default.
        string appToken = ADJUST_APPTOKEN_IOS;

        if (GameConfig.IsAndroid())
        {
            appToken = ADJUST_APPTOKEN_ANDROID;
        }

        // Always the Production environment at Info log level, whatever DEV_MODE is.
        com.adjust.sdk.AdjustUtil.AdjustEnvironment env = com.adjust.sdk.AdjustUtil.AdjustEnvironment.Production;
        com.adjust.sdk.AdjustUtil.LogLevel logLv = com.adjust.sdk.AdjustUtil.LogLevel.Info;

        Adjust.appDidLaunch(appToken, env, logLv, GameConfig.ADJUST_EVENT_BUFFERING);

        Debug.Log("[InitThirdPartyTools] ADJUST - End");
    }
}
