/*
 * Each frame, once gameSettings reports dead, copies the bulletTraceGenerator score into
 * playersScore and shows it in the score Text; while the player is alive, nothing is updated.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class updateScore : MonoBehaviour
{
	public GameObject GameSettingsOB;

	public int playersScore;

	public GameObject playerScoreGO;

	public GameObject bulletTraceGO;

	public virtual void Start()
	{
		GameSettingsOB = GameObject.FindWithTag("Settings");
		playerScoreGO = GameObject.FindWithTag("score");
		bulletTraceGO = GameObject.FindWithTag("BulletTrace");
	}

	public virtual void Update()
	{
		gameSettings settings;
		// The component is fetched every frame, so the Settings object must carry gameSettings
		// from Start onward.
		settings = (gameSettings)GameSettingsOB.GetComponent(typeof(gameSettings));
		if (settings.dead)
		{
			playersScore = ((bulletTraceGenerator)bulletTraceGO.GetComponent(typeof(bulletTraceGenerator))).score;
			((Text)playerScoreGO.GetComponent(typeof(Text))).text = playersScore.ToString();
		}
	}

	public virtual void Main()
	{
	}
}
