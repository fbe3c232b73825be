// Stand-in for the engine's bridge to Android, with a stand-in device behind it: intents are built as the
// scripts ask, and starting an activity prints the chooser's intent instead of opening a share sheet.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// The constructor arguments are ignored in this stub, whereas Unity passes them to the
        /// Java constructor.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public T Call<T>(string methodName, params object[] args) => (T)Invoke(methodName, args);
        public void Call(string methodName, params object[] args) => Invoke(methodName, args);

        /// <summary>
        /// Only four method names are handled here, by recording values or printing; Unity calls
        /// any Java method by name.
        /// </summary>
        object Invoke(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "setAction": values["action"] = args[0]; return this;
                case "setType": values["type"] = args[0]; return this;
                case "putExtra": values[(string)args[0]] = args[1]; return this;
                case "startActivity": Engine.Print("device: starts " + args[0].ToString().Replace("\n", "\\n")); return null;
            }
            Engine.Print("device: " + className + " has no method " + methodName);
            return null;
        }

        internal AndroidJavaObject With(string key, object value) { values[key] = value; return this; }

        public override string ToString() => className == "android.net.Uri" ? (string)values["uri"]
            : className + "{" + string.Join(", ", values.Select(v => v.Key + "=" + v.Value)) + "}";
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly Dictionary<string, object> statics = new Dictionary<string, object>
        {
            ["android.content.Intent.ACTION_SEND"] = "android.intent.action.SEND",
            ["android.content.Intent.EXTRA_STREAM"] = "android.intent.extra.STREAM",
            ["android.content.Intent.EXTRA_TEXT"] = "android.intent.extra.TEXT",
        };

        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
                return (T)(object)new AndroidJavaObject("android.app.Activity");
            return (T)statics[className + "." + fieldName];
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (className == "android.net.Uri" && methodName == "parse")
                return (T)(object)new AndroidJavaObject("android.net.Uri").With("uri", args[0]);
            if (className == "android.content.Intent" && methodName == "createChooser")
                return (T)(object)new AndroidJavaObject("android.content.Intent")
                    .With("action", "android.intent.action.CHOOSER").With("title", args[1]).With("intent", args[0]);
            Engine.Print("device: " + className + " has no static method " + methodName);
            return default;
        }
    }
}
