// Stand-in for the Adjust SDK (attribution service, not reachable here): the launch is recorded
// and logged.
using UnityEngine;

namespace com.adjust.sdk
{
	public class AdjustUtil
	{
		public enum AdjustEnvironment { Sandbox, Production }
		public enum LogLevel { Verbose, Debug, Info, Warn, Error, Assert }
	}
}

public static class Adjust
{
	/// <summary>The token of the last launch, or null before any.</summary>
	public static string AppToken { get; private set; }
	public static com.adjust.sdk.AdjustUtil.AdjustEnvironment Environment { get; private set; }

	public static void appDidLaunch(string appToken, com.adjust.sdk.AdjustUtil.AdjustEnvironment environment, com.adjust.sdk.AdjustUtil.LogLevel logLevel, bool eventBuffering)
	{
		AppToken = appToken;
		Environment = environment;
		Debug.Log("[Adjust] Launched " + appToken + " in " + environment + " at " + logLevel + " level, buffering " + eventBuffering);
	}
}
