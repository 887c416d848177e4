/*
 * Plays soldier animations from WASD keys: idle at start, a looping run when W goes down, and the
 * walk clip backwards when S goes down. When a movement key is released, it plays the clip for W
 * or S if still held, keeps the current clip for A or D, or falls back to idle. Nothing changes
 * while dead is true.
 */
using UnityEngine;

[System.Serializable]
public class jsanimat : MonoBehaviour
{
	public bool dead;
	public Animation animation1;

	public jsanimat ()
	{
	}

	public virtual void Start ()
	{
		GetComponent< Animation> ().Play ("soldierIdle", PlayMode.StopAll);
	}

	public virtual void PlayWalk ()
	{
		Debug.Log ("ANIM");
		GetComponent< Animation> ()["soldierRun"].wrapMode = WrapMode.Loop;
		GetComponent< Animation> ().Play ("soldierRun", PlayMode.StopAll);
	}

	public virtual void Update ()
	{
		if (!dead) {
			if (Input.GetKeyDown ("w")) {
				PlayWalk ();
			} else if (Input.GetKeyDown ("s")) {
				GetComponent< Animation> ().Play ("soldierWalk", PlayMode.StopAll);
				GetComponent< Animation> ()["soldierWalk"].speed = -1;
			} else if (Input.GetKeyUp ("w") || Input.GetKeyUp ("a") || Input.GetKeyUp ("s") || Input.GetKeyUp ("d")) {
				if (Input.GetKey ("w")) {
					GetComponent< Animation> ()["soldierWalk"].speed = 1.5f;
					PlayWalk ();
				} else if (Input.GetKey ("s")) {
					GetComponent< Animation> ()["soldierWalk"].speed = -1;
					GetComponent< Animation> ().Play ("soldierWalk", PlayMode.StopAll);
				} else if (Input.GetKey ("a")) {
					return;
				} else if (Input.GetKey ("d")) {
					return;
				} else {
					GetComponent< Animation> ().Play ("soldierIdle", PlayMode.StopAll);
				}
			}
		}
	}


}
