using UnityEngine;

/// <summary>
/// A gate of a race level; the player's trigger sends it Check, and each gate counts once.
/// </summary>
public class RaceGate : MonoBehaviour {
	private static int gatesPassed = 0;
	private bool passed = false;
	
	void Awake() {
		// every gate wakes with its level, so the count starts again on each load
		gatesPassed = 0;
	}
	
	public void Check(RocketPlayer player) {
		if (!passed) {
			passed = true;
			gatesPassed++;
		}
	}
	
	public static bool RaceCompleted(int gates) {
		return gatesPassed >= gates;
	}
}
