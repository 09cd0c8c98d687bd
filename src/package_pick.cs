using UnityEngine;

public class package_pick : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}


	void OnTriggerEnter(Collider other) {
		
		if (other.tag == "JET") {
			// The count is static and shared by all packages. Destroying the package right after
			// makes sure each one adds exactly once.
			Locations_move_script_with_packages.packs_current++;
			print(Locations_move_script_with_packages.packs_current);
			Destroy(gameObject);
			
		}
	}

	void OnTriggerExit (Collider other ){
	}

	// Update is called once per frame
	void Update () {
	
	}
}
