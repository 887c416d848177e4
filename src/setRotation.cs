using UnityEngine;

[System.Serializable]
public class setRotation : MonoBehaviour {

		public bool setRotationBool;


		void Start () {
		transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y + 100, transform.rotation.z, transform.rotation.w);
		}


		public void setRotationTo(float iX, float iY, float iZ) {


				Debug.LogError ("SET ROTATION TO: " + iX + " "+ iY + " " + iZ);
	


		}

	void Update () {


		}


				}
