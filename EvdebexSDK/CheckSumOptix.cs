using System;

public static class CheckSumOptix
{
	public static byte[] CheckSum(byte[] b)
	{
		byte[] array2 = new byte[1];

		//calc CSUM  
		for (int i = 0; i < b.Length; i++)
			array2[0] ^= b[i];

		byte[] array3 = new byte[b.Length + array2.Length];
		Buffer.BlockCopy(b, 0, array3, 0, b.Length);
		Buffer.BlockCopy(array2, 0, array3, b.Length, array2.Length);
		return array3;

	}
}
