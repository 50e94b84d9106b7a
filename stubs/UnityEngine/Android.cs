// Stand-in for Unity's Android Java bridge (AndroidJavaClass/AndroidJavaObject): there is no Java VM here,
// so a call does nothing and returns the type's default, which the game's code reads as "not available"
// (a Java object asked for, such as an SDK's getInstance, is another such stand-in).
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return Result<T>(); }
		public void CallStatic(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) { return Result<T>(); }
		static T Result<T>() { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("") : default(T); }
		/// <summary>
		/// A field read gives the type's default here, where Unity reads the Java field.
		/// </summary>
		public T GetStatic<T>(string fieldName) { return default(T); }
		public T Get<T>(string fieldName) { return default(T); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
