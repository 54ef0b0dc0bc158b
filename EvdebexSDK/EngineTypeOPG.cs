/// <summary>
/// Engine codes run 0 to 10 plus 25, and SKCMP is declared before VIEWERCMP, so member order
/// differs from numeric order.
/// </summary>
public enum EngineTypeOPG
{
    CMP5 = 0,
    EYER25 = 1,
    CMP5SD = 2,
    ERCSD = 3,
    ERC = 4,
    CMP4 = 5,
    PAGOT = 6,
    ClipOnNoFA = 7,
    ClipOnFA = 8,
    ZIR = 9,
    SKCMP = 25,
    VIEWERCMP = 10,
}
