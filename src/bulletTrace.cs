using UnityEngine;

/// <summary>
/// A round that flies forward from where it was fired. An enemy it hits loses damageToEnemy
/// (the gun's rounds); the Player it hits loses rangedDamage (an enemy's ranged attack). It goes
/// on any hit, or after lifeTime seconds.
/// </summary>
[System.Serializable]
public class bulletTrace : MonoBehaviour {

	public int damageToEnemy;
	public int rangedDamage;
	public float speed = 60f;
	public float lifeTime = 3f;

	void Start () {
		Destroy (gameObject, lifeTime);
	}

	void Update () {
		float step = speed * Time.deltaTime;
		RaycastHit hit;
		if (Physics.Raycast (transform.position, transform.forward, out hit, step)) {
			hitObject (hit.transform);
			return;
		}
		transform.position = transform.position + transform.forward * step;
	}

	void hitObject (Transform other) {
		EnemyHealth enemy = (EnemyHealth)other.GetComponent (typeof(EnemyHealth)) ?? (EnemyHealth)other.root.GetComponent (typeof(EnemyHealth));
		if (enemy != null && damageToEnemy > 0)
			enemy.Enemy_Health -= damageToEnemy;
		if (other.root.tag == "Player" && rangedDamage > 0)
			((health)other.root.GetComponent (typeof(health))).bu -= rangedDamage;
		Destroy (gameObject);
	}
}
