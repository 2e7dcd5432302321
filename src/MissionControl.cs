using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class MissionControl : MonoBehaviour
{
    static MissionControl mInstance = null;

    private static GameObject challengesGO;

    // The singleton instance can be directly accessed.
    public static MissionControl Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = (MissionControl)FindObjectOfType(typeof(MissionControl));

                if (mInstance == null) {
                    var instanceName = typeof(MissionControl).ToString();
                    var instanceGO = GameObject.Find(instanceName);

                    if (instanceGO == null) {
                        instanceGO = new GameObject();
                        instanceGO.name = instanceName;
                    }
                       
                    mInstance = instanceGO.AddComponent<MissionControl>();
                }
            }

            return mInstance;
        }
    }

    public void InitChallengeGO(Mission mission)
    {
        if (mission == null) {
            return;
        }

        if (challengesGO == null) {
            Transform t = mission.transform.FindChild("Challenges");
            if (t != null) {
                challengesGO = t.gameObject;
            } else {
                challengesGO = new GameObject("Challenges");
                challengesGO.transform.parent = mission.transform;
            }
        }
    }

    // Do NOT use during gameplay or you will lose the challenge data.
    public Challenge AddChallenge(Mission mission)
    {
        InitChallengeGO(mission);
        Challenge result = challengesGO.AddComponent<Challenge>();
        mission.m_Challenges.Add(result);
        ResetMissionControl();
        return result;
    }

    // Useful during instantiation for example. Easier to use M.AddComponent<C>(...)
    // related to m_Challenges list. 
    // Do NOT use during gameplay or you will lose the challenge data.
    public void RefreshChallenges(Mission mission)
    {
        InitChallengeGO(mission);
        mission.m_Challenges.Clear();
        mission.m_Challenges.AddRange(challengesGO.GetComponents<Challenge>());
        ResetMissionControl();
    }

    // Do NOT use during gameplay or you will lose the challenge data.
    public void RemoveAllChallenges(Mission mission)
    {
        InitChallengeGO(mission);
        mission.m_Challenges.Clear();
        DestroyImmediate(challengesGO);
    }

    private void ResetMissionControl()
    {
        challengesGO = null;
    }
}
