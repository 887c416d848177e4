/*
 * Gives a freshly spawned ragdoll one-off pushes on Start: the pelvis up and back, and the chest
 * further back, so it topples backward.
 */
using UnityEngine;

[System.Serializable]
public class ragDoll : MonoBehaviour
{
	public GameObject Pelvis;
	public GameObject Chest;

	public void Start()
	{
		((Rigidbody)Pelvis.GetComponent(typeof(Rigidbody))).AddForce(transform.up * 7);
		((Rigidbody)Chest.GetComponent(typeof(Rigidbody))).AddForce((-transform.forward) * 10);
		((Rigidbody)Pelvis.GetComponent(typeof(Rigidbody))).AddForce((-transform.forward) * 5);
	}
}
