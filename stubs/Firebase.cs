// Stand-in for the Firebase analytics service: reports every dependency as available and only logs events, sending nothing.
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
	public enum DependencyStatus { Available, UnavailableOther }

	public static class FirebaseApp
	{
		public static DependencyStatus CheckDependencies ()
		{
			return DependencyStatus.Available;
		}

		public static Task<DependencyStatus> FixDependenciesAsync ()
		{
			return Task.FromResult (DependencyStatus.Available);
		}
	}
}

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public const string EventLogin = "login";
		public const string EventUnlockAchievement = "unlock_achievement";
		public const string UserPropertySignUpMethod = "sign_up_method";

		public static void LogEvent (string name)
		{
			Debug.Log ("Analytics event: " + name);
		}

		public static void LogEvent (string name, string parameterName, string parameterValue)
		{
			Debug.Log ("Analytics event: " + name + " (" + parameterName + " = " + parameterValue + ")");
		}

		public static void LogEvent (string name, string parameterName, long parameterValue)
		{
			// Here the number goes on as text; Firebase's own long overload logs it as a numeric
			// parameter.
			LogEvent (name, parameterName, parameterValue.ToString ());
		}

		public static void SetUserProperty (string name, string property)
		{
			Debug.Log ("Analytics user property: " + name + " = " + property);
		}

		public static void SetAnalyticsCollectionEnabled (bool enabled)
		{
			Debug.Log ("Analytics collection enabled: " + enabled);
		}
	}
}
