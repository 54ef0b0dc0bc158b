using System;
using System.Collections.Generic;
using System.Linq;

public static class CheckSumOpgal
{
	public static byte[] CheckSum(byte[] DataToSum)
	{
		List<byte> b = new List<byte>();
		List<string> c = new List<string>();

		int i = 0;
		while (i < DataToSum.Length)
		{
			c.Add(String.Format("{0:X2}", DataToSum[i]));
			b.Add(DataToSum[i]);
			i++;
		}

		int sumVal = 0;
		int total = 0x100; //256

		for (int j = 0; j < c.Count; j++)
		{
			sumVal = sumVal + Convert.ToInt32("0x" + c[j], 16);
		}

		sumVal = total - sumVal;
		sumVal = sumVal & 0x7F;

		string hexResult = String.Format("{0:X2}", sumVal);

		byte arrayByte = Convert.ToByte(hexResult, 16);
		b.Add(arrayByte);
		byte[] array1 = b.ToArray();

		return array1;
	}
}
