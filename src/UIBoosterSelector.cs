/*
 * Gathers booster button groups (those below this object plus any added by hand) and the booster
 * detail views below it. It publishes the groups' current selections to
 * BoosterManager.CurrentlySelectedBoosters. Every change goes through
 * UpdateGameManagerSelectedBoosterList, which replaces the shared list and then refreshes every
 * detail view. The static Instance records which selector initialized last, and disabling a
 * selector clears its selections.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Keep references to the booster groups.
/// </summary>
public class UIBoosterSelector : MonoBehaviour
{
    public static UIBoosterSelector Instance;
    [Tooltip("Ne rien ajouter manuellement")]
    public List<UIBoosterButtonGroup> m_BoosterButtonGroup = new List<UIBoosterButtonGroup>();
    [Tooltip("Boosters n'etant pas fils du UIBoosterSelector")]
    public List<UIBoosterButtonGroup> m_ManuallyAddedButtonGroups = new List<UIBoosterButtonGroup>();
    [Tooltip("Ne rien ajouter manuellement")]
    public List<UIBoosterDetail> m_UIBoosterDetails = new List<UIBoosterDetail>();

    private void Start()
    {
        InitializeBoosterSelector();
    }

    void OnEnable()
    {
        InitializeBoosterSelector();
    }

    void OnDisable()
    {
        // Disabling clears every group's selection and publishes an empty list.
        ClearAllSelectedBoosters();
    }

    public void InitializeBoosterSelector()
    {
        // This guard makes the calls from both Start and OnEnable harmless. Setup runs again only
        // after another selector has become Instance.
        if (Instance == this)
        {
            return;
        }
        // Selections are cleared on the previously collected groups before the lists are rebuilt.
        ClearAllSelectedBoosters();
        Instance = this;
        // By default GetComponentsInChildren skips inactive objects, so groups that are inactive
        // at this moment are not collected.
        m_BoosterButtonGroup = new List<UIBoosterButtonGroup>(transform.GetComponentsInChildren<UIBoosterButtonGroup>());
        // Manual groups are appended after the child groups; a group that is also a child appears
        // twice.
        m_BoosterButtonGroup.AddRange(m_ManuallyAddedButtonGroups);
        GetBoosterDetails();
    }

    /// <summary>
    /// Get references to the UIBoosterDetail in the selector
    /// </summary>
    public void GetBoosterDetails()
    {
        m_UIBoosterDetails = new List<UIBoosterDetail>(transform.GetComponentsInChildren<UIBoosterDetail>());
    }

    /// <summary>
    /// Returns a list of all booster actually chosen through the button groups.
    /// </summary>
    /// <returns></returns>
    public List<Booster> GetCurrentlySelectedBoosters()
    {
        List<Booster> selectedBoosters = new List<Booster>();
        foreach (UIBoosterButtonGroup buttonGroup in m_BoosterButtonGroup)
        {
            // Groups with no selection are skipped, and the result keeps group order.
            if (buttonGroup.SelectedBooster != null)
            {
                selectedBoosters.Add(buttonGroup.SelectedBooster);
            }
        }

        return selectedBoosters;
    }

    public void UpdateGameManagerSelectedBoosterList()
    {
        // The shared list is replaced before the details are refreshed, so each detail view reads
        // the new selection.
        BoosterManager.CurrentlySelectedBoosters = new List<Booster>(GetCurrentlySelectedBoosters());
        UpdateUIBoosterDetails();
    }

    //Update the UIBoosterDetail elements in the scene
    public void UpdateUIBoosterDetails()
    {
        foreach (UIBoosterDetail uiBoosterDetail in m_UIBoosterDetails)
        {
            uiBoosterDetail.UpdateBoosterDetails();
        }
    }

    public void ClearAllSelectedBoosters()
    {
        foreach (UIBoosterButtonGroup buttonGroup in m_BoosterButtonGroup)
        {
            buttonGroup.ClearSelectedBooster();
        }
        UpdateGameManagerSelectedBoosterList();
    }
}
