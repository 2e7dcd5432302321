// Stand-in for the ad network plug-ins (AdColony, Vungle, Unity Ads, VidCoin; ad services are not
// rebuilt here): the components keep the ids the game gives them.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public string AdColonyAppId;
	public string AdColonyAppVersionStoreDeclaration;
	public string AdColonyZoneId;
	public string VungleAppIdIOS;
	public string VungleAppIdAndroid;
	public string UnityAppId;
	public string VidCoinAppId;
	public string VidCoinPlacementCode_life;
	public string VidCoinPlacementCode_boss;
	public string VidCoinPlacementCode_boost;
}

public class VidCoin : MonoBehaviour
{
	public string VidCoinGameId;
}
