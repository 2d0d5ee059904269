// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad can be shown here, so every Show
// answers Failed, unless a test's own call has said what the next Show answers.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		private static ShowResult? _NextResult;

		/// <summary>For a test only: the answer of the next Show.</summary>
		public static void AnswerNextShowWith(ShowResult result) => _NextResult = result;

		internal static void Reset() => _NextResult = null;

		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = _NextResult ?? ShowResult.Failed;
			_NextResult = null;
			Console.WriteLine("ads: Show(" + (placementId ?? "default") + ") -> " + result);
			options?.resultCallback?.Invoke(result);
		}
	}
}
