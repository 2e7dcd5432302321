/// <summary>
/// Mission rules shared by the challenges.
/// </summary>
public static class YRMission
{
    // A trick challenge needs a trick name.
    public static bool IsTrickChallenge(YRChallengeType challengeType)
    {
        return challengeType == YRChallengeType.DO_TRICK || challengeType == YRChallengeType.DO_TRICK_COMBO;
    }
}
