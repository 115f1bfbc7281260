// Stand-in for Firebase Analytics (namespaces Firebase and Firebase.Analytics): a plain stand-in.
// Nothing is sent; each logged event is one line on standard output through UnityEngine.Debug.Log,
// e.g. "[Analytics] level_up {character=Red, rewardType=RIBBON}".
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal readonly string name;
        internal readonly object value;

        /// <summary>
        /// Only the string constructor is public here, while the Firebase SDK's Parameter also has
        /// public long and double constructors; this stub passes a long through the internal object
        /// constructor instead.
        /// </summary>
        public Parameter(string parameterName, string parameterValue)
            : this(parameterName, (object)parameterValue)
        {
        }

        internal Parameter(string parameterName, object parameterValue)
        {
            name = parameterName;
            value = parameterValue;
        }

        public override string ToString() => name + "=" + value;
    }

    public static class FirebaseAnalytics
    {
        public const string EventEarnVirtualCurrency = "earn_virtual_currency";
        public const string EventJoinGroup = "join_group";
        public const string EventLevelUp = "level_up";
        public const string EventPostScore = "post_score";
        public const string EventSelectContent = "select_content";
        public const string EventTutorialComplete = "tutorial_complete";
        public const string ParameterCharacter = "character";
        public const string ParameterContentType = "content_type";
        public const string ParameterLevel = "level";
        public const string ParameterValue = "value";

        public static void LogEvent(string name)
        {
            Write(name);
        }

        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            Write(name, new Parameter(parameterName, parameterValue));
        }

        public static void LogEvent(string name, string parameterName, long parameterValue)
        {
            Write(name, new Parameter(parameterName, (object)parameterValue));
        }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            Write(name, parameters);
        }

        public static void SetCurrentScreen(string screenName, string screenClass)
        {
            if (screenClass == null)
                Write("screen_view", new Parameter("screen_name", screenName));
            else
                Write("screen_view", new Parameter("screen_name", screenName), new Parameter("screen_class", screenClass));
        }

        static void Write(string name, params Parameter[] parameters)
        {
            string line = "[Analytics] " + name;
            if (parameters != null && parameters.Length > 0)
                line += " {" + string.Join(", ", parameters.Select(p => p == null ? "null" : p.ToString())) + "}";
            Debug.Log(line);
        }
    }
}
