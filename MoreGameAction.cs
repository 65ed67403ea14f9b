using UnityEngine;

public class MoreGameAction : MonoBehaviour {
	// While the more-games overlay shows, the menu and pause page ignore taps.
	public static bool ismoreGameShowing;
}
