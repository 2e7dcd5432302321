/// <summary>
/// The tricks a trick challenge can ask for. Challenge saves it by name.
/// </summary>
public enum YRTrickName
{
    NONE,
    SPINNER,
    EL_ROLLO,
    ARS,
    BACKFLIP
}
