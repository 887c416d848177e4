using UnityEngine;

/// <summary>
/// On the BulletTrace object: keeps the player's score for the death screen (updateScore), and
/// hands the weaponUpgrade pickup the gun's ammo and ammo cap (gun2 on the object tagged gun).
/// </summary>
[System.Serializable]
public class bulletTraceGenerator : MonoBehaviour {

	public int score;
	public int ammo {
		get { return ((gun2)gun.GetComponent (typeof(gun2))).ammo; }
		set { ((gun2)gun.GetComponent (typeof(gun2))).ammo = value; }
	}
	public int ammoMax {
		get { return ((gun2)gun.GetComponent (typeof(gun2))).ammoMax; }
		set { ((gun2)gun.GetComponent (typeof(gun2))).ammoMax = value; }
	}
	public GameObject player;
	public GameObject gun;

	void Start () {
		player = GameObject.FindWithTag ("Player");
		gun = GameObject.FindWithTag ("gun");
	}

	void Update () {
		score = ((LevelS)player.GetComponent (typeof(LevelS))).score;
	}
}
