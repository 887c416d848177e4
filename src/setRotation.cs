/*
 * Turns the object 100 degrees further about Y at start; setRotationTo only logs the requested
 * angles.
 */
using UnityEngine;

[System.Serializable]
public class setRotation : MonoBehaviour {

		public bool setRotationBool;


		void Start () {
		transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + 100, transform.eulerAngles.z);
		}


		public void setRotationTo(float iX, float iY, float iZ) {


				Debug.LogError ("SET ROTATION TO: " + iX + " "+ iY + " " + iZ);
	


		}

	void Update () {


		}


				}
