/*
 * Returns a new array holding the input followed by the XOR of all its bytes, or by 0 when the
 * input is empty.
 */
using System;

public static class CheckSumOptix
{
	public static byte[] CheckSum(byte[] b)
	{
		byte[] checkSum = new byte[1];

		//calc CSUM  
		for (int i = 0; i < b.Length; i++)
			checkSum[0] ^= b[i];

		byte[] result = new byte[b.Length + checkSum.Length];
		Buffer.BlockCopy(b, 0, result, 0, b.Length);
		Buffer.BlockCopy(checkSum, 0, result, b.Length, checkSum.Length);
		return result;

	}
}
