/// <summary>
/// Engine codes 48 to 52 are set explicitly, so reordering the members keeps each value.
/// </summary>
public enum EngineTypeFLR
{
    TAUIR60 = 48,
    TAUIR100 = 49,
    TAUDiana = 50,
    TauTir = 51,
    TauBDR = 52,
}
