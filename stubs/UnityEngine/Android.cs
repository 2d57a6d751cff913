// Stand-in for the Unity engine's bridge to Android's Java classes. No device: each call prints its
// class, method and arguments; a call that returns an object gives a stand-in named after the call,
// and GetStatic of a string gives the field's name.
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string javaName;

		public AndroidJavaObject (string className, params object[] args)
		{
			javaName = className;
			Engine.Print ("[android] new " + className + Arguments (args));
		}

		internal AndroidJavaObject (string javaName, bool quiet)
		{
			this.javaName = javaName;
		}

		public T Call<T> (string methodName, params object[] args)
		{
			return Answer<T> (methodName, args);
		}

		public void Call (string methodName, params object[] args)
		{
			Answer<object> (methodName, args);
		}

		protected T Answer<T> (string methodName, object[] args)
		{
			string call = methodName + Arguments (args);
			Engine.Print ("[android] " + javaName + "." + call);
			return typeof (T) == typeof (AndroidJavaObject) ? (T)(object)new AndroidJavaObject (call, true) : default (T);
		}

		static string Arguments (object[] args)
		{
			return "(" + string.Join (", ", args.Select (a => a?.ToString () ?? "null")) + ")";
		}

		public override string ToString ()
		{
			return javaName;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className, true)
		{
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			return Answer<T> (methodName, args);
		}

		public void CallStatic (string methodName, params object[] args)
		{
			Answer<object> (methodName, args);
		}

		public T GetStatic<T> (string fieldName)
		{
			return typeof (T) == typeof (string) ? (T)(object)fieldName : (T)(object)new AndroidJavaObject (fieldName, true);
		}
	}
}
