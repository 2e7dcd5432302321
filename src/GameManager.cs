using UnityEngine;
using Enumerations;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Holds the player's profile, loaded from and saved to GameConfig.GetUserXMLPath(), and the game settings.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public bool AmbianceAndMusicActivated = true;

    private User m_UserProfile;

    public User UserProfile
    {
        get { return m_UserProfile; }
    }

    void Awake()
    {
        LoadUserProfile();
    }

    void Start()
    {
        // The third party tools look for their objects in the scene, which exist by now.
        GameConfig.InitThirdPartyTools();
    }

    // A first start creates the save of a new player.
    public void LoadUserProfile()
    {
        string path = GameConfig.GetUserXMLPath();
        if (File.Exists(path)) {
            Debug.Log("[GameManager] Loading user profile from " + path);
            using (FileStream stream = File.OpenRead(path)) {
                m_UserProfile = (User)new XmlSerializer(typeof(User)).Deserialize(stream);
            }
        } else {
            Debug.Log("[GameManager] No user profile at " + path + ", creating a new player");
            m_UserProfile = new User();
            SaveUserProfile();
        }
    }

    public void SaveUserProfile()
    {
        using (FileStream stream = File.Create(GameConfig.GetUserXMLPath())) {
            new XmlSerializer(typeof(User)).Serialize(stream, m_UserProfile);
        }
    }

    public void UnlockRegion(RegionID regionID)
    {
        m_UserProfile.UnlockRegion(regionID);
        SaveUserProfile();
        if (WorldMap.Instance != null) {
            WorldMap.Instance.UpdateRegionLocksForEachRegion();
        }
    }
}
