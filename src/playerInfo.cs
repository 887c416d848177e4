/*
 * Finds the tagged player and main camera on Awake and locks the cursor. Whenever the object rises
 * above height 20, it drops it back toward the ground below. It shows the health object of
 * anything with a _health component while that thing is inside this trigger, and hides it again on
 * exit.
 */
using UnityEngine;

[System.Serializable]
public class playerInfo : MonoBehaviour
{
	public GameObject player;
	public Camera cam;
	public float minEnemyDamage = 5f;
	public float maxEnemyDamage = 15f;

	public void Awake()
	{
		player = GameObject.FindWithTag("Player");
		cam = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
		Screen.lockCursor = true;
	}

	public void Update()
	{
		if(transform.position.y > 20f)
		{
			RaycastHit hit  = new RaycastHit();
			// The ray points along the object's own down, so the drop is straight down only while
			// the object is upright.
			Vector3 down = transform.TransformDirection(-Vector3.up);
			if(Physics.Raycast(transform.position, down, out hit))
			{
				float upDist = Vector3.Distance(transform.position, hit.point);
				// Places the object 3 units above the ray hit. At y 25 with a hit 22 units
				// straight below, y becomes 25 - (22 - 3) = 6.
				float yPos = transform.position.y - (upDist - 3.0f);
				Vector3 newPosition = transform.position;
				newPosition.y = yPos;
				transform.position = newPosition;
			}
		}
	}

	public void OnTriggerEnter(Collider obj)
	{
		// Acts only when the collider's object has a _health component whose healthOBJ is set.
		if(obj.gameObject.GetComponent(typeof(_health)) != null && ((_health)obj.gameObject.GetComponent(typeof(_health))).healthOBJ != null)
		{
			((_health)obj.gameObject.GetComponent(typeof(_health))).healthOBJ.SetActive(true);
		}
	}

	public void OnTriggerExit(Collider obj)
	{
		if(obj.gameObject.GetComponent(typeof(_health)) != null && ((_health)obj.gameObject.GetComponent(typeof(_health))).healthOBJ != null)
		{
			((_health)obj.gameObject.GetComponent(typeof(_health))).healthOBJ.SetActive(false);
		}
	}
}
