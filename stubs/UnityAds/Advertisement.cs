// Stand-in for the Unity Ads service: no video is shown; Show reports the result that StandInResult
// holds (Finished unless a test sets another) to the caller's callback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished,
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static ShowResult StandInResult = ShowResult.Finished;

		// There is no service to start.
		public static void Initialize(string appId, bool testMode)
		{
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			Console.WriteLine("ad video " + zoneId + " (stand-in: no video shown): " + StandInResult);
			if (null != options && null != options.resultCallback)
			{
				options.resultCallback(StandInResult);
			}
		}
	}
}
