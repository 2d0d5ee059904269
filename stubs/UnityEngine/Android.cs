// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) and, behind it, the
// game's Android activity: each call is printed with its arguments; calls that return a value
// answer the type's default (nobody is signed in), and "purchase" pays nothing.
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal readonly string _ClassName;

		public AndroidJavaObject(string className) { _ClassName = className; }

		public void Call(string methodName, params object[] args) => Print(methodName, args);

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			Print(methodName, args);
			return default;
		}

		private static void Print(string methodName, object[] args) =>
			System.Console.WriteLine("android: " + methodName + "(" + string.Join(", ", args.Select(a => a?.ToString() ?? "null")) + ")");
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		/// <summary>UnityPlayer's currentActivity is the activity stand-in; any other field is the type's default.</summary>
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (_ClassName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && new AndroidJavaObject("activity") is FieldType activity)
				return activity;
			return default;
		}
	}
}
