using System;

//This class performs the concatenation of byte arrays

public class ConcatTool
{
	public static byte[] Concat(byte[] _first, byte[] _second, byte[] _second1)
	{
		byte[] result = new byte[_first.Length + _second1.Length + _second.Length];
		System.Buffer.BlockCopy(_first, 0, result, 0, _first.Length);
		System.Buffer.BlockCopy(_second, 0, result, _first.Length, _second.Length);
		System.Buffer.BlockCopy(_second1, 0, result, _first.Length + _second.Length, _second1.Length);
		return result;
	}

	public static byte[] Concat(byte[] _first, byte _mid, byte[] _second)
	{
		byte[] array1 = { _mid };
		byte[] result = new byte[_first.Length + _second.Length + array1.Length];
		System.Buffer.BlockCopy(_first, 0, result, 0, _first.Length);
		System.Buffer.BlockCopy(array1, 0, result, _first.Length, array1.Length);
		System.Buffer.BlockCopy(_second, 0, result, _first.Length + array1.Length, _second.Length);
		return result;
	}

	public static byte[] Concat(byte[] _first, byte[] _second)
	{
		byte[] result = new byte[_first.Length + _second.Length];
		System.Buffer.BlockCopy(_first, 0, result, 0, _first.Length);
		System.Buffer.BlockCopy(_second, 0, result, _first.Length, _second.Length);
		return result;
	}

	public static byte[] Concat(byte[] _first, byte _mid)
	{
		byte[] _second = { _mid };
		byte[] result = new byte[_first.Length + _second.Length];
		System.Buffer.BlockCopy(_first, 0, result, 0, _first.Length);
		System.Buffer.BlockCopy(_second, 0, result, _first.Length, _second.Length);
		return result;
	}


	public static byte[] Concat(byte[] _first, byte[] _second, byte[] _second1, byte[] _second3, byte[] _second4)
	{
		byte[] result = new byte[_first.Length + _second1.Length + _second.Length + _second3.Length + _second4.Length];
		System.Buffer.BlockCopy(_first, 0, result, 0, _first.Length);
		System.Buffer.BlockCopy(_second, 0, result, _first.Length, _second.Length);
		System.Buffer.BlockCopy(_second1, 0, result, _first.Length + _second.Length, _second1.Length);
		System.Buffer.BlockCopy(_second3, 0, result, _first.Length + _second.Length + _second1.Length, _second3.Length);
		System.Buffer.BlockCopy(_second4, 0, result, _first.Length + _second.Length + _second1.Length + _second3.Length, _second4.Length);
		return result;
	}

	public static byte[] Concat(byte[] _first, byte[] _second, byte[] _second1, byte[] _second3)
	{
		byte[] result = new byte[_first.Length + _second1.Length + _second.Length + _second3.Length];
		System.Buffer.BlockCopy(_first, 0, result, 0, _first.Length);
		System.Buffer.BlockCopy(_second, 0, result, _first.Length, _second.Length);
		System.Buffer.BlockCopy(_second1, 0, result, _first.Length + _second.Length, _second1.Length);
		System.Buffer.BlockCopy(_second3, 0, result, _first.Length + _second.Length + _second1.Length, _second3.Length);
		return result;
	}

	public static byte[] Concat(byte[] _first, byte[] _second, byte[] _second1, byte[] _second3, byte[] _second4, byte[] _second5)
	{
		byte[] result = new byte[_first.Length + _second1.Length + _second.Length + _second3.Length + _second4.Length + _second5.Length];
		System.Buffer.BlockCopy(_first, 0, result, 0, _first.Length);
		System.Buffer.BlockCopy(_second, 0, result, _first.Length, _second.Length);
		System.Buffer.BlockCopy(_second1, 0, result, _first.Length + _second.Length, _second1.Length);
		System.Buffer.BlockCopy(_second3, 0, result, _first.Length + _second.Length + _second1.Length, _second3.Length);
		System.Buffer.BlockCopy(_second4, 0, result, _first.Length + _second.Length + _second1.Length + _second3.Length, _second4.Length);
		System.Buffer.BlockCopy(_second5, 0, result, _first.Length + _second.Length + _second1.Length + _second3.Length + _second4.Length, _second5.Length);
		return result;
	}


}
