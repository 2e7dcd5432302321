using UnityEngine;

/// <summary>
/// Shop button buying one YRD pack. In a web player, where a payment can answer, a click locks every
/// pack button until RealPurchaseManager unlocks them (after the payment, or when none starts).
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
        SetLockOnAllButtons(Application.isWebPlayer);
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
