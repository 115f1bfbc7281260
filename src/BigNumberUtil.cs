using System.Numerics;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public static class BigNumberUtil 
{
	public static string ToBigNumber(string bi)
	{
		return null;
	}

	private static string ToBigNumber(string bi, int num)
	{
		return null;
	}

	private static string AddUnit(string bi, int num)
	{
		return null;
	}
	
	private static string GetUnit(int num)
	{
		return null;
	}
	
	public static string GetBigIntegerStringAfterCalculation(string bigIntegerStr, BigInteger add)
	{
		return null;
	}

	/// <summary>
	/// The float argument carries about seven significant digits, so fractional factors lose
	/// precision beyond that.
	/// </summary>
	public static BigInteger MultiplyBigNumberByFloat(BigInteger biValue, float fValue)
	{
		return default;
	}
	public static BigInteger DivideBigNumberByFloat(BigInteger biValue, float fValue)
	{
		return default;
	}

	private static BigInteger CalculateBigNumberAndFloat(BigInteger biValue, float fValue, bool multiply)
	{
		return default;
	}

	/// <summary>
	/// A float carries about seven significant digits and tops out near 3.4e38, so larger
	/// BigInteger values cannot be represented exactly in the return type.
	/// </summary>
	public static float ConvertToFloat(BigInteger value) 
	{
		float reval = default;
		return reval;
	}

	public static float AddDecimal(BigInteger a, BigInteger b)
	{
		float value = default;
		return value;
	}
	
}
