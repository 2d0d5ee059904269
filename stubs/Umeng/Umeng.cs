// Stand-in for the Umeng analytics SDK: each event is printed, nothing is sent.
using System;

namespace Umeng
{
	public static class GA
	{
		public enum PaySource
		{
			Source20 = 20
		}

		public static void StartLevel(string level) => Console.WriteLine("analytics: StartLevel " + level);
		public static void FinishLevel(string level) => Console.WriteLine("analytics: FinishLevel " + level);
		public static void FailLevel(string level) => Console.WriteLine("analytics: FailLevel " + level);

		/// <summary>
		/// The price is ignored here; the Umeng SDK records it with the purchase.
		/// </summary>
		public static void Pay(double cash, PaySource source, string item, int amount, double price) =>
			Console.WriteLine("analytics: Pay " + cash.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + source + " " + item + " x" + amount);
	}

	public static class Analytics
	{
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId) =>
			Console.WriteLine("analytics: session started (" + channelId + ")");
	}
}
