using UnityEngine;


/// <summary>
/// Allow us to initialize a BoosterSelector from another scene.
/// This is used on the main menu which must access the booster selector of SBNextWave.
/// </summary>
public class UIBoosterSelectorInitializer : MonoBehaviour {

    public UIBoosterSelector m_SelectorToBeInitialized;
    

    void Start()
    {
        if (m_SelectorToBeInitialized != null) {
            m_SelectorToBeInitialized.InitializeBoosterSelector();
        } else {
            Debug.LogError("[UIBoosterSelectorInitializer] SelectorToBeInitialized is null. Aborting initialization");
        }
    }
}
