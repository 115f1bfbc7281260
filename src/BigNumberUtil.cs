/*
 * Formats and computes with whole numbers of any size, held as decimal digit strings or as
 * BigInteger. ToBigNumber recurses over the digit count to decide how many three-digit groups to
 * drop. AddUnit then keeps the leading digits plus one decimal digit, and GetUnit names the group.
 * Multiplying and dividing by a float share one fixed-point step that scales the float by a
 * million.
 */
using System.Numerics;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public static class BigNumberUtil 
{
	private static readonly string[] Units = { "", "K", "M", "B", "T" };

	/// <summary>
	/// Short form with one unit per three digits: "999" stays, "123456" gives "123.4K". Past "T"
	/// the units run "aa", "ab", ...
	/// </summary>
	public static string ToBigNumber(string bi)
	{
		return ToBigNumber(bi, 0);
	}

	private static string ToBigNumber(string bi, int num)
	{
		// Each step drops one three-digit group while more than three digits remain in front;
		// "1234567" has 7 digits, so num reaches 2 with 1 digit left, giving "1.2M".
		if (bi.Length - num * 3 > 3)
		{
			return ToBigNumber(bi, num + 1);
		}
		return AddUnit(bi, num);
	}

	private static string AddUnit(string bi, int num)
	{
		if (num == 0)
		{
			return bi;
		}
		int head = bi.Length - num * 3;
		// The decimal digit is cut, not rounded: "1299" gives "1.2K".
		return bi.Substring(0, head) + "." + bi.Substring(head, 1) + GetUnit(num);
	}
	
	private static string GetUnit(int num)
	{
		if (num < Units.Length)
		{
			return Units[num];
		}
		// Two-letter units count on from after "T": num 5 gives "aa", num 30 gives "az" and num 31
		// gives "ba".
		int n = num - Units.Length;
		return ((char)('a' + n / 26)).ToString() + (char)('a' + n % 26);
	}
	
	public static string GetBigIntegerStringAfterCalculation(string bigIntegerStr, BigInteger add)
	{
		return BigInteger.Add(BigInteger.Parse(bigIntegerStr), add).ToString();
	}

	public static BigInteger MultiplyBigNumberByFloat(BigInteger biValue, float fValue)
	{
		return CalculateBigNumberAndFloat(biValue, fValue, true);
	}
	public static BigInteger DivideBigNumberByFloat(BigInteger biValue, float fValue)
	{
		return CalculateBigNumberAndFloat(biValue, fValue, false);
	}

	/// <summary>
	/// The float is taken to six decimals; the result is truncated.
	/// </summary>
	private static BigInteger CalculateBigNumberAndFloat(BigInteger biValue, float fValue, bool multiply)
	{
		BigInteger scale = new BigInteger(1000000);
		// Example: 1.5 becomes 1500000, so 10 times 1.5 is 15 and 10 divided by 1.5 truncates to
		// 6. A float whose value times a million truncates to zero makes the division throw
		// DivideByZeroException.
		BigInteger scaledFloat = new BigInteger((decimal)fValue * 1000000m);
		if (multiply)
		{
			return biValue * scaledFloat / scale;
		}
		return biValue * scale / scaledFloat;
	}

	public static float ConvertToFloat(BigInteger value) 
	{
		return (float)value;
	}

	public static float AddDecimal(BigInteger a, BigInteger b)
	{
		return ConvertToFloat(BigInteger.Add(a, b));
	}
	
}
