using UnityEngine;

/// <summary>
/// On the BulletTrace object: keeps the player's score for the death screen (updateScore), and
/// the ammo and ammo cap that the weaponUpgrade pickup raises.
/// </summary>
[System.Serializable]
public class bulletTraceGenerator : MonoBehaviour {

	public int score;
	public int ammo = 1000;
	public int ammoMax = 1000;
	public GameObject player;

	void Start () {
		player = GameObject.FindWithTag ("Player");
	}

	void Update () {
		score = ((LevelS)player.GetComponent (typeof(LevelS))).score;
	}
}
