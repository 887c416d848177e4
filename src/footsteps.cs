/*
 * Plays walking or running footstep sounds through this object's AudioSource. Each frame, GetState
 * first reads the movement axes and the shift keys and sets the volume, pitch and state flags.
 * PlayAudio then switches the clip to match those flags, or stops the sound when the player is not
 * moving.
 */
using UnityEngine;

public class footsteps : MonoBehaviour
{
	public AudioClip walk;
	
	public AudioClip run;
	
	public bool isWalking;
	
	public bool isRunning;
	
	public virtual void Update()
	{
		GetState();
		PlayAudio();
	}
	
	public virtual void GetState()
	{
		// Any non-zero axis value counts as moving, even one that is still easing back toward zero
		// after a key is released.
		if ( UnityEngine.Input.GetAxis("Horizontal") != 0 || UnityEngine.Input.GetAxis("Vertical") != 0 )
		{
			// Holding either shift key while moving selects running, at pitch 1.75 instead of
			// walking's 1.5.
			if ( UnityEngine.Input.GetKey("left shift") || UnityEngine.Input.GetKey("right shift") )
			{
				gameObject.GetComponent<AudioSource>().volume = 0.4f;
				gameObject.GetComponent<AudioSource>().pitch = 1.75f;
				isWalking = false;
				isRunning = true;
			}
			else
			{
				gameObject.GetComponent<AudioSource>().volume = 0.4f;
				gameObject.GetComponent<AudioSource>().pitch = 1.5f;
				isWalking = true;
				isRunning = false;
			}
		}
		else
		{
			// Idle resets pitch and volume to 1. This is the only branch that restores full
			// volume.
			gameObject.GetComponent<AudioSource>().pitch = 1.0f;
			gameObject.GetComponent<AudioSource>().volume = 1.0f;
			isWalking = false;
			isRunning = false;
		}
	}
	
	public virtual void PlayAudio()
	{
		if ( isWalking )
		{
			if ( gameObject.GetComponent<AudioSource>().clip != walk )
			{
				// Stopping before swapping the clip means the new clip starts from its beginning
				// when Play is called below.
				gameObject.GetComponent<AudioSource>().Stop();
				gameObject.GetComponent<AudioSource>().clip = walk;
			}
			// Play is called only when nothing is playing, so the clip is not restarted every
			// frame.
			if ( !gameObject.GetComponent<AudioSource>().isPlaying )
			{
				gameObject.GetComponent<AudioSource>().Play();
			}
		}
		else if ( isRunning )
		{
			if ( gameObject.GetComponent<AudioSource>().clip != run )
			{
				gameObject.GetComponent<AudioSource>().Stop();
				gameObject.GetComponent<AudioSource>().clip = run;
			}
			if ( !gameObject.GetComponent<AudioSource>().isPlaying )
			{
				gameObject.GetComponent<AudioSource>().Play();
			}
		}
		else
		{
			gameObject.GetComponent<AudioSource>().Stop();
		}
	}
	
	public virtual void Main()
	{
	}
}
