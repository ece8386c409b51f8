// Stand-in for Unity's bridge to the Android activity. Ads, the leaderboard, toasts, analytics and
// the coin wall are the phone's services and are not rebuilt: each call is recorded and logged,
// and a typed call answers default (no coins, unpaid) unless a test's own call sets the answer.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public static List<string> calls = new List<string>();
		public static Dictionary<string, object> answers = new Dictionary<string, object>();

		internal AndroidJavaObject()
		{
		}

		public void Call(string methodName, params object[] args)
		{
			string call = methodName + "(" + string.Join(", ", args) + ")";
			calls.Add(call);
			Debug.Log("Android activity: " + call);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return answers.ContainsKey(methodName) ? (T)answers[methodName] : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		private static AndroidJavaObject currentActivity = new AndroidJavaObject();

		public AndroidJavaClass(string className)
		{
		}

		// The only static field asked for is the player's currentActivity.
		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)currentActivity;
		}
	}
}
