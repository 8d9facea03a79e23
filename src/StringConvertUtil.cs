using System;
using System.Globalization;
using UnityEngine;

public class StringConvertUtil
{
	/// <summary>
	/// Returns 0 for an empty, null or unparsable string, so bad table values turn into 0 with no
	/// error.
	/// </summary>
	public static float ConvertFloat(string str)
	{
		try
		{
			if(str.Length == 0)
				return 0.0f;
			// Tables and saves write a dot for the decimal point on every device.
			return Convert.ToSingle(str, CultureInfo.InvariantCulture);
		}
		catch
		{
			return 0.0f;
		}
	}
	
	public static int ConvertInt(string str)
	{
		try
		{
			if(str.Length == 0)
				return 0;
			return Convert.ToInt32(str);
		}
		catch
		{
			return 0;
		}
	}
	
}
