using System;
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
			// Parses with the current culture's number format.
			return Convert.ToSingle(str);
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
