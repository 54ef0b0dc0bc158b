/// <summary>
/// Contract for types that return their own checksum as a byte array.
/// </summary>
public interface ICheckSum
{
    byte[] CheckSum();
}
