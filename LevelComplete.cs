using UnityEngine;

public class LevelComplete : MonoBehaviour {
	// Menu visits this run; MenuManager shows the full-screen ad on every second one.
	public static int adCount;
}
