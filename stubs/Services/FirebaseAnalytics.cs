// Stand-in for the Firebase Analytics SDK (Firebase.Analytics): nothing is sent anywhere; the
// events logged are kept with their parameters.
using System.Collections.Generic;

namespace Firebase.Analytics
{
	public class Parameter
	{
		public readonly string name;
		public readonly object value;

		public Parameter (string parameterName, object parameterValue)
		{
			name = parameterName;
			value = parameterValue;
		}
	}

	public static class FirebaseAnalytics
	{
		public const string EventLevelUp = "level_up";
		public const string EventSelectContent = "select_content";
		public const string ParameterLevel = "level";
		public const string ParameterItemName = "item_name";
		public const string ParameterContentType = "content_type";
		public const string ParameterItemId = "item_id";

		public static readonly List<(string name, Parameter[] parameters)> logged = new List<(string, Parameter[])> ();

		public static void LogEvent (string name, params Parameter[] parameters) => logged.Add ((name, parameters));
	}
}
