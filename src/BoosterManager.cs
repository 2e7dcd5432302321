using System.Collections.Generic;

/// <summary>
/// The boosters picked for the next wave, filled by UIBoosterSelector.
/// </summary>
public static class BoosterManager
{
    public static List<Booster> CurrentlySelectedBoosters = new List<Booster>();
}
