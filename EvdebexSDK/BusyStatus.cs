public enum BusyStatus
{
    /// <summary>
    /// NotBusy is zero, so a default BusyStatus value reads as not busy.
    /// </summary>
    NotBusy = 0,
    Busy = 1,
}
