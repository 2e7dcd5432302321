using UnityEngine;

/// <summary>
/// Shop button buying one YRD pack. A click locks every pack button until the payment answers
/// (RealPurchaseManager.CanvasPayCallback unlocks them).
/// </summary>
public class SB_BuyYRDPack : MonoBehaviour {

    public string m_PackId = GameConfig.IAP_YRD_PACK_1;

    private bool m_Locked;

    public bool IsLocked {
        get { return m_Locked; }
    }

    void OnClick()
    {
        if (m_Locked) {
            return;
        }
        SetLockOnAllButtons(true);
        RealPurchaseManager.TryRealPurchase(m_PackId);
    }

    public static void UnlockYRDPackButtons()
    {
        SetLockOnAllButtons(false);
    }

    private static void SetLockOnAllButtons(bool locked)
    {
        foreach (SB_BuyYRDPack button in FindObjectsOfType<SB_BuyYRDPack>()) {
            button.m_Locked = locked;
        }
    }
}
