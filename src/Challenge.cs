/*
 * A component that holds one challenge's settings: its type, trick, exit step name and values. It
 * can be written to and read from a JSONObject, and a Swrve resource can override its threshold by
 * the challenge's position in its mission. Reading JSON falls back to NONE for a missing type or
 * trick. It only logs when a trick challenge has no trick.
 */
using Swrve.ResourceManager;
using UnityEngine;
using System;

[System.Serializable]
public class Challenge : MonoBehaviour
{
    public YRChallengeType challengeType;
    public YRTrickName trickName;
    public string exitStepName;
    public float initialValue;
    public float thresholdValue;

    public void OverrideWithSwrveResource(SwrveResource resource, int numChallenge)
    {
        // The attribute name is 1-based: challenge index 0 reads "thresholdValue1". When the
        // attribute is absent, the current threshold is passed as the default and is kept.
        thresholdValue = resource.GetAttribute<float>("thresholdValue" + (numChallenge + 1), thresholdValue);
    }

    public JSONObject ToJson()
    {
        // Enums are written by name so that InitFromJson can parse them back. initialValue is not
        // written, so a JSON round trip leaves it unchanged.
        JSONObject result = new JSONObject();
        result.AddField("challengeType", Enum.GetName(typeof(YRChallengeType), challengeType));
        result.AddField("trickName", Enum.GetName(typeof(YRTrickName), trickName));
        result.AddField("exitStepName", exitStepName);
        result.AddField("thresholdValue", thresholdValue);
        return result;
    }

    public void InitFromJson(JSONObject challengeJson)
    {
        // The seed is the name of NONE, so a missing "challengeType" key parses to NONE.
        // Enum.Parse throws on a name that matches no member.
        string strChallengeType = Enum.GetName(typeof(YRChallengeType), YRChallengeType.NONE);
        challengeJson.GetField(ref strChallengeType, "challengeType");
        challengeType = (YRChallengeType)Enum.Parse(typeof(YRChallengeType), strChallengeType);

        string strTrickName = string.Empty;
        challengeJson.GetField(ref strTrickName, "trickName");
        // A missing or empty trick name becomes NONE rather than reaching Enum.Parse.
        if (string.IsNullOrEmpty(strTrickName)) {
            strTrickName = YRTrickName.NONE.ToString();
        }
        trickName = (YRTrickName)Enum.Parse(typeof(YRTrickName), strTrickName);  

        // This only logs; the challenge keeps NONE as its trick.
        if (YRMission.IsTrickChallenge(challengeType) && trickName == YRTrickName.NONE) {
            Debug.Log("MISSING TRICK FROM TRICK CHALLENGE " + challengeType.ToString());
        }

        challengeJson.GetField(ref exitStepName, "exitStepName");
        challengeJson.GetField(ref thresholdValue, "thresholdValue");
    }
}
