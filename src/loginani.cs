/*
 * Loops the idle animation. Unless onlyAni is set, it plays one of three clips at random through
 * the attached AudioSource each time its timer reaches 5 seconds.
 */
using UnityEngine;

[System.Serializable]
public class loginani : MonoBehaviour
{
	public float startSoundTimer = 2;
	public AudioClip chaseSound1;
	public AudioClip chaseSound2;
	public AudioClip chaseSound3;
	public AudioSource attackSource;
	public AudioClip chosenSound;
	public bool onlyAni;

	public loginani ()
	{
	}

	public virtual void Start ()
	{
		GetComponent< Animation> ()["idle"].wrapMode = WrapMode.Loop;
		GetComponent< Animation> ().Play ("idle", PlayMode.StopAll);

		if (onlyAni) {
			return;
		}

		attackSource = (AudioSource)GetComponent (typeof(AudioSource));
	}

	public virtual void Update ()
	{
		if (onlyAni) {
			return;
		}
		startSoundTimer += Time.deltaTime;
		// The timer starts at 2, so the first sound plays about 3 seconds in, then every 5
		// seconds, since playSound resets it to 0.
		if (startSoundTimer >= 5) {
			playSound ();
		}
	}

	public virtual void playSound ()
	{
		// Random.Range with int bounds excludes the maximum, so x is 0, 1 or 2 and a clip is
		// always chosen.
		int x = Random.Range (0, 3);
		switch (x) {
		case 0:
			chosenSound = chaseSound1;
			break;
		case 1:
			chosenSound = chaseSound2;
			break;
		case 2:
			chosenSound = chaseSound3;
			break;
		}
		attackSource.Stop ();
		attackSource.clip = chosenSound;
		attackSource.PlayOneShot (chosenSound);
		startSoundTimer = 0;
	}
}
