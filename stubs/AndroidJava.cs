// Stand-in for Unity's bridge to Android (AndroidJavaClass, AndroidJavaObject): there is no Java
// here, so each object keeps the calls made on it, and a static field is a named value or object
// that stays the same, so that the host can read what was sent to the device.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		static Dictionary<string, AndroidJavaObject> statics = new Dictionary<string, AndroidJavaObject> ();
		public string className;
		public List<(string method, object[] args)> calls = new List<(string, object[])> ();

		public AndroidJavaObject (string className, params object[] args)
		{
			this.className = className;
		}

		public void Call (string methodName, params object[] args)
		{
			calls.Add ((methodName, args));
		}

		/// <summary>Records the call; an object result is this object, as for the Intent's setters.</summary>
		public T Call<T> (string methodName, params object[] args)
		{
			calls.Add ((methodName, args));
			return this is T self ? self : default (T);
		}

		public T GetStatic<T> (string fieldName)
		{
			string field = className + "." + fieldName;
			if (typeof (T) == typeof (string))
				return (T)(object)field;
			if (!statics.ContainsKey (field))
				statics [field] = new AndroidJavaObject (field);
			return (T)(object)statics [field];
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}
	}
}
