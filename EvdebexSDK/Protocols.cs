/// <summary>
/// Three protocol choices; Evdebex is zero, so a default Protocols value selects it.
/// </summary>
public enum Protocols
{
    Evdebex = 0,
    Opgal = 1,
    Flir = 2,
}
