using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Shows the names of the boosters picked for the next wave in this object's Text.
/// </summary>
public class UIBoosterDetail : MonoBehaviour
{
    public void UpdateBoosterDetails()
    {
        List<string> names = new List<string>();
        foreach (Booster booster in BoosterManager.CurrentlySelectedBoosters)
        {
            names.Add(booster.m_Name);
        }
        GetComponent<Text>().text = string.Join(", ", names.ToArray());
    }
}
