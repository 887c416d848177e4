/*
 * On start, finds the PLAYERDETAILS object and runs its getData coroutine on this component.
 */
using UnityEngine;

[System.Serializable]
public class loading : MonoBehaviour
{
	public GameObject details;

	public loading ()
	{
	}

	public virtual void Start ()
	{
		details = GameObject.FindWithTag ("PLAYERDETAILS");
		StartCoroutine (((playerlogindetails)details.GetComponent (typeof(playerlogindetails))).getData ());
	}

	public virtual void Update ()
	{
	}


}
