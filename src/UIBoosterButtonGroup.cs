using UnityEngine;

/// <summary>
/// One group of booster buttons: at most one booster of the group is picked.
/// </summary>
public class UIBoosterButtonGroup : MonoBehaviour
{
    private Booster m_SelectedBooster;

    public Booster SelectedBooster
    {
        get { return m_SelectedBooster; }
    }

    // Called by the group's buttons.
    public void SelectBooster(Booster booster)
    {
        m_SelectedBooster = booster;
        if (UIBoosterSelector.Instance != null)
        {
            UIBoosterSelector.Instance.UpdateGameManagerSelectedBoosterList();
        }
    }

    public void ClearSelectedBooster()
    {
        m_SelectedBooster = null;
    }
}
