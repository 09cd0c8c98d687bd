using UnityEngine;

public class control_jet_shop : MonoBehaviour {
	public GameObject locker;
	public GameObject purchaser;
	public int jet = 1;

	prefs1 obj = new prefs1();

	public void Awake1(){
		check_locker();
	}

	/// <summary>
	/// A locked jet ski shows the lock and purchase buttons and readies the purchase panel for it.
	/// </summary>
	public void check_locker(){
		if (obj.check_jetski_locked(jet)) {
			locker.SetActive (true);
			purchaser.SetActive (true);
			panel_purchase.cash = 1000;
			panel_purchase.jetski = jet;
			panel_purchase.world = false;
		} else {
			locker.SetActive (false);
			purchaser.SetActive (false);
		}
	}

	public void bound(int i){
		jet = i;
		check_locker();
		if (obj.check_jetski_locked(jet)) {
			B_purchase();
		}
	}

	private void B_purchase(){
		GameObject.Find ("panel_purchase").GetComponent<panel_purchase> ().init1 ();
		GameObject.Find ("panel_purchase").GetComponent<panel_purchase> ().down ();
	}
}
