using UnityEngine;

public class Locations_move_script_with_packages : MonoBehaviour {

	// Packages picked up, raised by package_pick.
	public static int packs_current;
}
