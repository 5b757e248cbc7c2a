// Stand-in for the Chartboost ad SDK: its more-apps page is always ready, and showing it is a log line.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		public static bool hasMoreApps(CBLocation location)
		{
			return true;
		}

		public static void showMoreApps(CBLocation location)
		{
			Debug.Log("Chartboost: more apps");
		}
	}
}
