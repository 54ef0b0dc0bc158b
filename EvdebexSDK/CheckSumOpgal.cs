/*
 * Returns the input with one checksum byte appended: 256 minus the sum of all bytes, kept to its
 * low seven bits.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class CheckSumOpgal
{
	public static byte[] CheckSum(byte[] DataToSum)
	{
		List<byte> bytes = new List<byte>();
		List<string> hexBytes = new List<string>();

		int i = 0;
		while (i < DataToSum.Length)
		{
			hexBytes.Add(String.Format("{0:X2}", DataToSum[i]));
			bytes.Add(DataToSum[i]);
			i++;
		}

		int sumVal = 0;
		int total = 0x100; //256

		for (int j = 0; j < hexBytes.Count; j++)
		{
			sumVal = sumVal + Convert.ToInt32("0x" + hexBytes[j], 16);
		}

		sumVal = total - sumVal;
		// For A9 05 A0 00 the sum is 334, 256 - 334 is -78, and the mask leaves 0x32.
		sumVal = sumVal & 0x7F;

		bytes.Add((byte)sumVal);

		return bytes.ToArray();
	}
}
