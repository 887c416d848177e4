/*
 * Every frame, fills the name input's placeholder from the login details: the username with the
 * input locked when logged in, otherwise GUEST.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class submitusername : MonoBehaviour
{
	public GameObject PD;

	public GameObject placeholder;

	public GameObject text;

	public virtual void Start()
	{
		PD = GameObject.FindWithTag("PLAYERDETAILS");
		placeholder = GameObject.FindWithTag("SUBNAME_INPUTPLACE");
		text = GameObject.FindWithTag("SUBNAME_INPUT");
	}

	public virtual void Update()
	{
		// If Start found no PLAYERDETAILS object, Update does nothing.
		if (PD == null)
		{
			return;
		}
		if (((playerlogindetails)PD.GetComponent(typeof(playerlogindetails))).loggedIn)
		{
			GameObject pd;
			// Finds the details object again by the same tag PD was found with.
			pd = GameObject.FindWithTag("PLAYERDETAILS");
			((InputField)text.GetComponent(typeof(InputField))).interactable = false;
			((Text)placeholder.GetComponent(typeof(Text))).text = ((playerlogindetails)pd.GetComponent(typeof(playerlogindetails))).username;
		}
		else
		{
			((Text)placeholder.GetComponent(typeof(Text))).text = "GUEST";
		}
	}

	public virtual void Main()
	{
	}
}
