// Stand-in for the Firebase Unity SDK analytics (Firebase.Analytics): events are written to the debug log, nothing is sent.
using System.Linq;

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal readonly string Name;
        internal readonly string Value;

        public Parameter(string parameterName, string parameterValue)
        {
            Name = parameterName;
            Value = parameterValue;
        }
    }

    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, params Parameter[] parameters)
        {
            string text = parameters == null ? string.Empty : string.Join(", ", parameters.Select(p => p.Name + "=" + p.Value));
            UnityEngine.Debug.Log("[FirebaseAnalytics] " + name + " " + text);
        }
    }
}
