// Stand-in for the Android side, which isn't here: the host activity (its interstitial ads,
// rewarded video AddCoin and Quit) and the share plugin. A call is logged and does nothing more:
// AddCoin grants no coins and Quit ends nothing.
using System;

namespace UnityEngine {

	public class AndroidJavaObject : IDisposable {
		readonly string name;

		internal AndroidJavaObject (string name) {
			this.name = name;
		}

		public T GetStatic<T> (string fieldName) {
			return (T)(object)new AndroidJavaObject (name + "." + fieldName);
		}

		public T CallStatic<T> (string methodName) {
			return (T)(object)new AndroidJavaObject (name + "." + methodName + "()");
		}

		public void Call (string methodName, params object[] args) {
			Engine.Write ("android: " + name + "." + methodName + "(" + string.Join (", ", args) + ")");
		}

		public void Dispose () {
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className.Substring (className.LastIndexOf ('.') + 1)) {
		}
	}
}
