/*
 * Each physics step, turns this object toward what the camera faces. It raycasts forward from cam
 * up to the camera's far clip distance and looks at the hit point, or at a point that far ahead on
 * a miss. On a hit, the crosshair shows enemyCH if the hit object has newAI, otherwise defaultCH.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class spawnRotation : MonoBehaviour
{
	private LineRenderer lineR;

	public Image crosshair;

	public GameObject crosshairOB;

	public Sprite defaultCH;

	public Sprite enemyCH;

	public Transform cam;

	public GameObject lightS;

	public virtual void Start()
	{
	}

	public virtual void FixedUpdate()
	{
		RaycastHit target;
		target = default(RaycastHit);
		if (Physics.Raycast(cam.position, cam.forward, out target, ((Camera)((Component)cam).gameObject.GetComponent(typeof(Camera))).farClipPlane))
		{
			((Component)this).transform.LookAt(target.point);
			Vector3 forward;
			// The debug ray is always 50 units long, whatever the hit distance.
			forward = cam.TransformDirection(Vector3.forward) * 50f;
			Debug.DrawRay(cam.position, forward, Color.red);
			if ((newAI)((Component)target.transform).gameObject.GetComponent(typeof(newAI)) != null)
			{
				Debug.LogError("ENEMY TARGETTED");
				this.crosshair.sprite = enemyCH;
			}
			else
			{
				this.crosshair.sprite = defaultCH;
			}
		}
		else
		{
			((Component)this).transform.LookAt(cam.position + cam.forward * ((Camera)((Component)cam).gameObject.GetComponent(typeof(Camera))).farClipPlane);
		}
	}

	public virtual void Main()
	{
	}
}
