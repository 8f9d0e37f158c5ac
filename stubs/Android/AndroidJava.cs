// Stand-in for Unity's Android Java bridge (AndroidJavaClass/AndroidJavaObject): no Java runs; every call is recorded.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		/// <summary>Each Call made on any Java object, oldest first: the method and its arguments.</summary>
		public static readonly List<KeyValuePair<string, object[]>> listCalls = new List<KeyValuePair<string, object[]>>();

		public readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args)
		{
			listCalls.Add(new KeyValuePair<string, object[]>(methodName, args));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		/// <summary>A static field of the class, as an object named className.fieldName.</summary>
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(className + "." + fieldName);
		}
	}
}
