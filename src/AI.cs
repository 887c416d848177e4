/*
 * Runs a melee enemy that, each frame, chooses by its distance to the "Player"-tagged object
 * whether to strike, chase or idle. Start must run before Update, because it caches the player and
 * the CharacterController used for chasing. Start also reads the wave number from the
 * masterSpawnScript on the "Settings" object and uses it to raise speed and damage. A strike
 * lowers the player's health component field bu by enemyDamage, and both methods drop the enemy
 * onto whatever a downward raycast hits.
 */
using System;
using UnityEngine;

[Serializable]
public class AI : MonoBehaviour
{
	public Transform player;

	public GameObject playerGO;

	public float speed;

	public float chaseRange;

	public float attackRange;

	/// <summary>
	/// Holds Time.time cut to whole seconds, so the cooldown check in Update can pass early: a
	/// strike at 3.7 s stores 3, and with attackTime 2 the next strike is allowed after 5.0 s, only
	/// 1.3 s later. Because it starts at 0, no strike can happen in the first attackTime seconds of
	/// play.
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

	public AI()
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
		// From the defaults, wave 5 gives speed 6 and damage 15, and wave 6 onward gives 5.25 and
		// 20; earlier waves keep 5 and 10.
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
