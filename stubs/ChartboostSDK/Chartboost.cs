// Stand-in for the Chartboost SDK (ChartboostSDK): a rewarded video prints that it plays and then
// reports itself completed.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		private string name;

		private CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public enum CBImpressionError
	{
		InternetUnavailable,
		NetworkFailure
	}

	public static class Chartboost
	{
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;

		public static void showRewardedVideo(CBLocation location)
		{
			Console.WriteLine("ad: rewarded video plays at " + location);
			didCompleteRewardedVideo?.Invoke(location, 0);
		}
	}
}
