/// <summary>
/// Engine codes 32 to 34 are set explicitly rather than by position.
/// </summary>
public enum EngineTypeNEWOPG
{
    ERCV2 = 32,
    IDRERCV2 = 33,
    BDRERCV2 = 34,
}
