/*
 * Tracks an enemy's hit points and spawns blood chunks at random marker points on every hit. Once
 * HP falls to 1 or below, it swaps in a dead prefab.
 */
using UnityEngine;

[System.Serializable]
public class bloodEnemyHealth : MonoBehaviour
{
	public float MaxHP = 100;
	public float HP;
	public bool Invincible;
	public GameObject[] BloodChunk;
	public GameObject[] PositionOfBlood;
	public float BloodAmount = 0.5f;
	public Rigidbody DeadPrefab;
	private int coun;

	public void Start ()
	{
		HP = MaxHP;
		return;
	}

	public void Update ()
	{
		// Holding the left mouse button deals 1 to 4 damage every frame.
		if(Input.GetMouseButton(0))
		{
			Damage(UnityEngine.Random.Range(1.0f, 4.0f));
		}
	}

	public void Damage(float dam)
	{
		if(HP < 1.0f)return;
		if(!Invincible)
		{
			HP -= dam;
		}
		// The loop runs floor(BloodAmount)+1 times: 0.5 gives one chunk, and 2.0 gives three.
		for(int coun = 0; coun <= BloodAmount; coun ++)
		{
			Instantiate(BloodChunk[UnityEngine.Random.Range(0, BloodChunk.Length)], PositionOfBlood[UnityEngine.Random.Range(0, PositionOfBlood.Length)].transform.position, gameObject.transform.rotation);
		}
		if(HP <= 1.0f)
		{
			Instantiate(DeadPrefab, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
