/// <summary>
/// What a mission's challenge asks of the rider. Challenge saves it by name.
/// </summary>
public enum YRChallengeType
{
    NONE,
    SCORE,
    DISTANCE,
    DO_TRICK,
    DO_TRICK_COMBO
}
