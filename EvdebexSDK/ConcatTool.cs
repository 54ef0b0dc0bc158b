/*
 * Builds a new byte array from two to six arrays, or from arrays with one byte between or after
 * them, copying the parts in argument order with Buffer.BlockCopy. Each call allocates a result
 * whose length is the sum of the parts and leaves the inputs untouched. A null part throws
 * NullReferenceException when its Length is read.
 */
using System;

//This class performs the concatenation of byte arrays

public class ConcatTool
{
	/// <summary>
	/// Offsets are running sums: the second part starts at _first.Length and the third at
	/// _first.Length + _second.Length, so {1}, {2, 3}, {} gives {1, 2, 3}.
	/// </summary>
	public static byte[] Concat(byte[] _first, byte[] _second, byte[] _third)
	{
		byte[] result = new byte[_first.Length + _third.Length + _second.Length];
		System.Buffer.BlockCopy(_first, 0, result, 0, _first.Length);
		System.Buffer.BlockCopy(_second, 0, result, _first.Length, _second.Length);
		System.Buffer.BlockCopy(_third, 0, result, _first.Length + _second.Length, _third.Length);
		return result;
	}

	/// <summary>
	/// _mid is wrapped in a one-element array so BlockCopy can place it; {1, 2}, 9, {3} gives {1,
	/// 2, 9, 3}.
	/// </summary>
	public static byte[] Concat(byte[] _first, byte _mid, byte[] _second)
	{
		byte[] middle = { _mid };
		byte[] result = new byte[_first.Length + _second.Length + middle.Length];
		System.Buffer.BlockCopy(_first, 0, result, 0, _first.Length);
		System.Buffer.BlockCopy(middle, 0, result, _first.Length, middle.Length);
		System.Buffer.BlockCopy(_second, 0, result, _first.Length + middle.Length, _second.Length);
		return result;
	}

	/// <summary>
	/// Either part may be empty; two empty arrays give an empty result.
	/// </summary>
	public static byte[] Concat(byte[] _first, byte[] _second)
	{
		byte[] result = new byte[_first.Length + _second.Length];
		System.Buffer.BlockCopy(_first, 0, result, 0, _first.Length);
		System.Buffer.BlockCopy(_second, 0, result, _first.Length, _second.Length);
		return result;
	}

	/// <summary>
	/// The result is exactly one byte longer than _first, with _mid as its last byte; {} and 7
	/// gives {7}.
	/// </summary>
	public static byte[] Concat(byte[] _first, byte _mid)
	{
		byte[] _second = { _mid };
		byte[] result = new byte[_first.Length + _second.Length];
		System.Buffer.BlockCopy(_first, 0, result, 0, _first.Length);
		System.Buffer.BlockCopy(_second, 0, result, _first.Length, _second.Length);
		return result;
	}


	/// <summary>
	/// The lengths are added in a different order than the parts are copied, which does not change
	/// the total; the fifth part starts at the sum of the first four lengths.
	/// </summary>
	public static byte[] Concat(byte[] _first, byte[] _second, byte[] _third, byte[] _fourth, byte[] _fifth)
	{
		byte[] result = new byte[_first.Length + _third.Length + _second.Length + _fourth.Length + _fifth.Length];
		System.Buffer.BlockCopy(_first, 0, result, 0, _first.Length);
		System.Buffer.BlockCopy(_second, 0, result, _first.Length, _second.Length);
		System.Buffer.BlockCopy(_third, 0, result, _first.Length + _second.Length, _third.Length);
		System.Buffer.BlockCopy(_fourth, 0, result, _first.Length + _second.Length + _third.Length, _fourth.Length);
		System.Buffer.BlockCopy(_fifth, 0, result, _first.Length + _second.Length + _third.Length + _fourth.Length, _fifth.Length);
		return result;
	}

	/// <summary>
	/// Same running-offset layout for four parts; the fourth starts after the first three lengths.
	/// </summary>
	public static byte[] Concat(byte[] _first, byte[] _second, byte[] _third, byte[] _fourth)
	{
		byte[] result = new byte[_first.Length + _third.Length + _second.Length + _fourth.Length];
		System.Buffer.BlockCopy(_first, 0, result, 0, _first.Length);
		System.Buffer.BlockCopy(_second, 0, result, _first.Length, _second.Length);
		System.Buffer.BlockCopy(_third, 0, result, _first.Length + _second.Length, _third.Length);
		System.Buffer.BlockCopy(_fourth, 0, result, _first.Length + _second.Length + _third.Length, _fourth.Length);
		return result;
	}

	/// <summary>
	/// Six-part form; each copy offset is the sum of all earlier part lengths.
	/// </summary>
	public static byte[] Concat(byte[] _first, byte[] _second, byte[] _third, byte[] _fourth, byte[] _fifth, byte[] _sixth)
	{
		byte[] result = new byte[_first.Length + _third.Length + _second.Length + _fourth.Length + _fifth.Length + _sixth.Length];
		System.Buffer.BlockCopy(_first, 0, result, 0, _first.Length);
		System.Buffer.BlockCopy(_second, 0, result, _first.Length, _second.Length);
		System.Buffer.BlockCopy(_third, 0, result, _first.Length + _second.Length, _third.Length);
		System.Buffer.BlockCopy(_fourth, 0, result, _first.Length + _second.Length + _third.Length, _fourth.Length);
		System.Buffer.BlockCopy(_fifth, 0, result, _first.Length + _second.Length + _third.Length + _fourth.Length, _fifth.Length);
		System.Buffer.BlockCopy(_sixth, 0, result, _first.Length + _second.Length + _third.Length + _fourth.Length + _fifth.Length, _sixth.Length);
		return result;
	}


}
