using UnityEngine;

/// <summary>
/// On the MuzzleFlash object: while on (gun2 is firing) its children flash in rate frames of
/// every ten (the shop sets the rate per weapon); off hides them.
/// </summary>
[System.Serializable]
public class muzzleFlashGenerator : MonoBehaviour {

	public bool on;
	public int rate = 5;

	void Update () {
		bool show = on && Time.frameCount % 10 < rate;
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild (i).gameObject.SetActive (show);
	}
}
