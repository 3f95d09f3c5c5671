// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject). There is no device here:
// each call asked for is printed, a static field read gives its own name, and a call that returns an
// object gives a new stand-in object named after the call.
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string javaName;

		public AndroidJavaObject(string className, params object[] args)
		{
			javaName = className;
			if (!(this is AndroidJavaClass)) Engine.Print("android new " + className + "(" + Join(args) + ")");
		}

		protected static string Join(object[] args) => string.Join(", ", (args ?? new object[0]).Select(a => a?.ToString() ?? "null"));

		T Result<T>(string name)
		{
			if (typeof(T) == typeof(string)) return (T)(object)name;
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name, true);
			return default;
		}

		AndroidJavaObject(string name, bool quiet) { javaName = name; }

		public void Call(string methodName, params object[] args) => Engine.Print("android " + javaName + "." + methodName + "(" + Join(args) + ")");

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return Result<T>(javaName + "." + methodName + "(" + Join(args) + ")");
		}

		public T CallStatic<T>(string methodName, params object[] args) => Call<T>(methodName, args);
		public T GetStatic<T>(string fieldName) => Result<T>(fieldName);
		public override string ToString() => javaName;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
