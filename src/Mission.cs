/*
 * A mission holds three star score thresholds, an optional tip, and a list of Challenge components
 * that live on a child object named "Challenges". RefreshChallenges rebuilds that list from the
 * child's components. InitFromJson instead clears the challenges and re-adds them through
 * MissionControl, then fills each one from its JSON entry. ToJson writes the same fields back with
 * challenges in list order, and a Swrve resource can override the thresholds and each challenge by
 * that same index.
 */
using System.Collections.Generic;
using Swrve.ResourceManager;
using UnityEngine;

/// <summary>
/// Parent object for every Challenge/Goal in a mission.
/// </summary>
public class Mission : MonoBehaviour
{
    public string m_WaveID;
    public int ScoreForStar1;
    public int ScoreForStar2;
    public int ScoreForStar3;

    public string TipRiderID;
    public string TipLocalizationKey;

    public List<Challenge> m_Challenges = new List<Challenge>();

    private GameObject challengesGO;


    // !! Must be shared with tip trigger function.
    public bool HasTip()
    {
        // A tip counts as present only when the localization key is set; TipRiderID is not
        // checked.
        if (string.IsNullOrEmpty(TipLocalizationKey)) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Called on initialization, after AddChallenge
    /// </summary>
    void Awake()
    {
        RefreshChallenges();
    }

    public int ChallengesCount {
        get {
            return m_Challenges.Count;
        }
    }

    public bool IsReached(int score)
    {
        // Reaching the mission means earning at least the first star.
        return (score >= ScoreForStar1);
    }

    public int StarsEarned(int score)
    {
        // Each threshold is an inclusive lower bound. With 100/200/300, a score of 99 gives 0
        // stars, 150 gives 1, 200 gives 2 and 300 gives 3.
        if (score < ScoreForStar1) {
            return 0;
        } else if (score < ScoreForStar2) {
            return 1;
        } else if (score < ScoreForStar3) {
            return 2;
        } else {
            return 3;
        }
    }

    /// <summary>
    /// Override during gameplay to keep challenges data when 
    /// mission is refreshed.
    /// </summary>
    public void KeepInGameplay()
    {
        // All challenges are components on the same Challenges object, so each pass unparents that
        // one object before handing it to DataSaver. It is then no longer under this mission for
        // RefreshChallenges to find.
        foreach (Challenge challenge in m_Challenges) {
            challenge.gameObject.transform.parent = null;
            DataSaver.Instance.Save(challenge.gameObject);
        }
    }

    private void InitChallengeGO()
    {
        // The cached object is reused. Otherwise an existing child is found, or a new one is
        // created at the mission's local origin.
        if (challengesGO == null) {
            Transform t = transform.FindChild("Challenges");
            if (t != null) {
                challengesGO = t.gameObject;
            } else {
                challengesGO = new GameObject("Challenges");
                challengesGO.transform.parent = this.transform;
                challengesGO.transform.localPosition = Vector3.zero;
            }
        }
    }

    // Useful during instantiation for example. Easier to use M.AddComponent<C>(...)
    // related to m_Challenges list. 
    // Do NOT use during gameplay or you will lose the challenge data.
    public void RefreshChallenges()
    {
        InitChallengeGO();
        // The list is cleared first so that it mirrors the child's components exactly, in the
        // order GetComponents returns them.
        m_Challenges.Clear();
        m_Challenges.AddRange(challengesGO.GetComponents<Challenge>());
    }

    public void OverrideBySwrveResource(SwrveResource resource)
    {
        // A missing attribute keeps the current value, which is passed as the default.
        ScoreForStar1 = resource.GetAttribute<int>("star1", ScoreForStar1);
        ScoreForStar2 = resource.GetAttribute<int>("star2", ScoreForStar2);
        ScoreForStar3 = resource.GetAttribute<int>("star3", ScoreForStar3);
        // Passing the index ties challenge i to the attribute "thresholdValue" plus (i + 1).
        for (int i = 0; i < m_Challenges.Count; i++) {
            m_Challenges[i].OverrideWithSwrveResource(resource, i);
        }
    }

    public JSONObject ToJson()
    {
        JSONObject result = new JSONObject();
        result.AddField("waveID", m_WaveID);
        result.AddField("scoreForStar1", ScoreForStar1);
        result.AddField("scoreForStar2", ScoreForStar2);
        result.AddField("scoreForStar3", ScoreForStar3);
        // Challenges go into the array in list order, which is the same index the Swrve override
        // uses.
        JSONObject challengesArray = new JSONObject(JSONObject.Type.ARRAY);
        foreach (Challenge challenge in m_Challenges) {
            challengesArray.Add(challenge.ToJson());
        }
        result.AddField("challenges", challengesArray);
        result.AddField("tipRiderID", TipRiderID);
        result.AddField("tipLocalizationKey", TipLocalizationKey);
        return result;
    }

    public void InitFromJson(JSONObject missionJson)
    {
        missionJson.GetField(ref m_WaveID, "waveID");
        missionJson.GetField(ref ScoreForStar1, "scoreForStar1");
        missionJson.GetField(ref ScoreForStar2, "scoreForStar2");
        missionJson.GetField(ref ScoreForStar3, "scoreForStar3");
        // These two lines force strictly increasing thresholds. For example, 100/100/50 becomes
        // 100/101/102.
        ScoreForStar2 = Mathf.Max(ScoreForStar1 + 1, ScoreForStar2);
        ScoreForStar3 = Mathf.Max(ScoreForStar2 + 1, ScoreForStar3);
        JSONObject array;
        array = missionJson.GetField("challenges");
        // The list is recreated if null so that MissionControl can clear it and add to it.
        if (m_Challenges == null) {
            m_Challenges = new List<Challenge>();
        }
        // Existing challenges are removed even when the JSON has no "challenges" array, which
        // leaves the mission with none.
        MissionControl.Instance.RemoveAllChallenges(this);
        if (array != null) {
            foreach (JSONObject challengeJson in array.list) {
                Challenge challenge = MissionControl.Instance.AddChallenge(this);
                challenge.InitFromJson(challengeJson);
            }
        }
        // The tip fields are read last; a missing key keeps the current value.
        missionJson.GetField(ref TipRiderID, "tipRiderID");
        missionJson.GetField(ref TipLocalizationKey, "tipLocalizationKey");
    }
}
