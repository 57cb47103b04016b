// Stand-in for Unity's Android bridge: no phone is here, so a static call prints the class, the
// method and the arguments it would hand to Java.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		/// <summary>The only static field read here is the player's current activity.</summary>
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject => (T)new AndroidJavaObject(className + "." + fieldName);
		public void CallStatic(string methodName, params object[] args) => Engine.Print("[android] " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread() => 0;
	}
}
