// Stand-in for the game engine (not on these machines): scripts, their invokes and coroutines.
namespace UnityEngine {
	public class MonoBehaviour : Component {
		internal bool started;

		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Invoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
		/// <summary>
		/// Returns nothing in this stub, unlike the engine, which returns a Coroutine.
		/// </summary>
		public void StartCoroutine(string methodName) { Engine.StartCoroutine(this, methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
