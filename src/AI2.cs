/*
 * Runs a melee enemy that strikes, chases or idles each frame, depending on its distance to the
 * "Player"-tagged object. Start caches the player, the CharacterController and the wave number
 * from the "Settings" object's masterSpawnScript, so it must run before Update. A strike subtracts
 * enemyDamage from the player's health field bu.
 */
using System;
using UnityEngine;

[Serializable]
public class AI2 : MonoBehaviour
{
	public Transform player;

	public GameObject playerGO;

	public float speed;

	public float chaseRange;

	public float attackRange;

	/// <summary>
	/// Stores the attack moment cut to whole seconds, so cooldowns run short: with attackTime 2, a
	/// hit at 6.9 s records 6, and the next hit only needs Time.time above 8, just 1.1 s later.
	/// </summary>
	public int lastShotFired;

	public int attackTime;

	private CharacterController controller;

	public GameObject bulletTraceGeneratorScript;

	public Transform GameSettings;

	public GameObject GameSettingsGO;

	public GameObject EnemyObject;

	public Transform EnemyTransform;

	public int GameWave;

	public int enemyDamage;

	public AudioClip attackSound1;

	public object hit;

	public AI2()
	{
		speed = 5f;
		chaseRange = 50f;
		attackRange = 5f;
		attackTime = 2;
		GameWave = 1;
		enemyDamage = 10;
	}

	public virtual void Start()
	{
		GameSettingsGO = GameObject.FindWithTag("Settings");
		GameSettings = GameSettingsGO.transform;
		EnemyTransform = transform;
		EnemyObject = gameObject;
		playerGO = GameObject.FindWithTag("Player");
		player = playerGO.transform;
		GameWave = ((masterSpawnScript)GameSettingsGO.GetComponent(typeof(masterSpawnScript))).waveNumber;
		// Only wave 5 gets the large speed gain of +1; waves 6 and up get just +0.25 speed but +10
		// damage.
		if (GameWave == 5)
		{
			speed += 1f;
			enemyDamage += 5;
		}
		else if (GameWave >= 6)
		{
			speed += 0.25f;
			enemyDamage += 10;
		}
		bulletTraceGeneratorScript = GameObject.FindWithTag("BulletTrace");
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		RaycastHit hitInfo = default(RaycastHit);
		if (Physics.Raycast(transform.position, -Vector3.up, out hitInfo))
		{
			Debug.DrawLine(transform.position, hitInfo.point, Color.red, 1f);
			transform.position = hitInfo.point;
		}
	}

	public virtual void Update()
	{
		if (player != null)
		{
			float distance = Vector3.Distance(player.position, transform.position);
			if (distance <= attackRange)
			{
				if (Time.time > (float)lastShotFired + (float)attackTime)
				{
					Debug.Log("Attacking");
					GetComponent<Animation>().Play("attack");
					GetComponent<Animation>()["attack"].speed = 2f;
					GetComponent<Animation>()["attack"].wrapMode = WrapMode.Loop;
					GetComponent<AudioSource>().Play();
					lastShotFired = (int)Time.time;
					((health)player.GetComponent(typeof(health))).bu = ((health)player.GetComponent(typeof(health))).bu - enemyDamage;
				}
			}
			else if (distance <= chaseRange)
			{
				transform.LookAt(player);
				Vector3 forward;
				forward = transform.TransformDirection(Vector3.forward);
				// Moving after LookAt makes the local forward point at the player, and scaling by
				// deltaTime turns speed into a rate in units per second.
				controller.Move(forward * Time.deltaTime * speed);
				RaycastHit hitInfo = default(RaycastHit);
				if (Physics.Raycast(transform.position, -Vector3.up, out hitInfo))
				{
					transform.position = hitInfo.point;
					GetComponent<Animation>()["RunninInPlace"].speed = 1f;
					GetComponent<Animation>().Play("RunninInPlace");
					GetComponent<Animation>()["RunninInPlace"].wrapMode = WrapMode.Loop;
				}
			}
			else
			{
				GetComponent<Animation>().Play("idle");
				GetComponent<Animation>()["idle"].wrapMode = WrapMode.Loop;
			}
		}
	}

	public virtual void Main()
	{
	}
}
