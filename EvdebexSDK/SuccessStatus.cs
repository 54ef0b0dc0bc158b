/// <summary>
/// Failed is zero, so a default SuccessStatus value reads as a failure.
/// </summary>
public enum SuccessStatus
{
    Failed = 0,
    Success = 1,
}
