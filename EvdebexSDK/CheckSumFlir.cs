//---------------------------------------------------CheckSumFlir---------------------------------
// FLIR Checksum uses the CRC-16 algorithm (CCITT)
//------------------------------------------------------------------------------------------------


public static class CheckSumFlir
{
	/// <summary>
	/// Computes a CRC over the first nByte bytes of c, most significant bit first, with polynomial
	/// 0x1021 and start value 0; nByte 0 gives {0, 0}, and nByte above c.Length throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static byte[] CheckSum(byte[] c, int nByte)
	{

		ushort GEN = 0x1021;
		ushort crc = 0x0000;
		ushort j, k;
		ushort n = 0;
		ushort accum = crc;
		

		for (j = 0; j < nByte; j++)
		{
			ushort temp = (ushort)(c[n] & 0xFF);
			ushort temp2 = (ushort)((accum >> 8) ^ temp);
			ushort temp3 = (ushort)(temp2 << 8);
			for (k = 0; k < 8; k++)
			{
				if ((temp3 & 0x8000) != 0)
				{
					temp3 = (ushort)((temp3 << 1) ^ GEN);
				}
				else
				{
					temp3 <<= 1;
				}
			}
			accum = (ushort)((accum << 8) ^ temp3);
			n = (ushort)(n + 1);
		}

		// High byte first: the single input byte 0x01 leaves accum at 0x1021, which is returned as
		// {0x10, 0x21}.
		return new byte[] { (byte)((accum & 0xff00) >> 8), (byte)(accum & 0x00ff) };

	}
}
