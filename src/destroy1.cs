/*
 * A temporary object that removes itself a set number of seconds after it is created. While it
 * exists it slides between two marker transforms. Three flags choose where the markers come from:
 * the player's stats, the player's combat manager, or the inventory UI. Awake caches the component
 * and the start time for each flag that is set, and Update moves the object along the matching
 * path.
 */
using UnityEngine;
using System.Collections;

public class destroy1 : MonoBehaviour
{
	public int time = 5;
	
	public float speed = 1.0f;
	
	public float startTime;
	
	public float journeyLength;
	
	public GameObject gameSettings;
	
	public stats pStats;
	
	public combatManager cManager;
	
	public inventoryManager inv;
	
	public questManager qManager;
	
	public bool damCalc;
	
	public bool enemyCalc;
	
	public bool updateText;
	
	public Transform newStartMarker;
	
	public Transform newEndMarker;
	
	public float delayTime = 1;
	
	public bool delayed;
	
	public virtual void Awake()
	{
		// Overrides any value set in the Inspector, so the delay is always one second.
		delayTime = 1;
		this.gameSettings = GameObject.FindWithTag("GameSettings");
		// Destruction is scheduled here, so every mode lasts `time` seconds, five by default.
		UnityEngine.Object.Destroy(gameObject, time);
		// Awake runs when the object is instantiated, so these flags must already be set on the
		// prefab. If more than one is true, the later block overwrites startTime and
		// journeyLength.
		if ( damCalc )
		{
			pStats = (stats)((gameSettingsRPG)this.gameSettings.GetComponent(typeof(gameSettingsRPG))).Player.GetComponent(typeof(stats));
			startTime = UnityEngine.Time.time;
			journeyLength = UnityEngine.Vector3.Distance(pStats.sMarker.position, pStats.eMarker.position);
		}
		if ( enemyCalc )
		{
			cManager = (combatManager)((gameSettingsRPG)this.gameSettings.GetComponent(typeof(gameSettingsRPG))).Player.GetComponent(typeof(combatManager));
			startTime = UnityEngine.Time.time;
			journeyLength = UnityEngine.Vector3.Distance(cManager.sMarker.position, cManager.eMarker.position);
		}
		if ( updateText )
		{
			qManager = (questManager)GameObject.FindWithTag("UI_quests").GetComponent(typeof(questManager));
			inv = (inventoryManager)GameObject.FindWithTag("UI_inventory").GetComponent(typeof(inventoryManager));
			startTime = UnityEngine.Time.time;
			journeyLength = UnityEngine.Vector3.Distance(inv.sMarker.position, inv.eMarker.position);
		}
	}
	
	public virtual void Update()
	{
		if ( damCalc )
		{
			// The fraction grows with elapsed time, and Vector3.Lerp clamps it to 0..1. With a
			// path length of 2 and a speed of 1, the object is halfway after 1 second, then stays
			// at the end marker from 2 seconds on.
			float distCovered = (UnityEngine.Time.time - startTime) * speed;
			float fracJourney = distCovered / journeyLength;
			transform.position = UnityEngine.Vector3.Lerp(pStats.sMarker.position, pStats.eMarker.position, fracJourney);
		}
		if ( enemyCalc )
		{
			float distCovered = (UnityEngine.Time.time - startTime) * speed;
			float fracJourney = distCovered / journeyLength;
			transform.position = UnityEngine.Vector3.Lerp(cManager.sMarker.position, cManager.eMarker.position, fracJourney);
			// Aims at the point mirrored away from the camera, so the object's forward axis points
			// from the camera through it.
			transform.LookAt(((2 * transform.position) - ((UnityEngine.Component)((gameSettingsRPG)this.gameSettings.GetComponent(typeof(gameSettingsRPG))).cam).transform.position));
		}
		if ( updateText )
		{
			float distCovered = (UnityEngine.Time.time - startTime) * speed;
			// The distance is recalculated each frame from newStartMarker and newEndMarker rather
			// than read from journeyLength.
			float fracJourney = distCovered / UnityEngine.Vector3.Distance(newStartMarker.position, newEndMarker.position);
			transform.position = UnityEngine.Vector3.Lerp(newStartMarker.position, newEndMarker.position, fracJourney);
		}
	}
	
	/// <summary>
	/// The first run waits delayTime seconds, and every run then sets delayed, so later runs finish
	/// at once.
	/// </summary>
	public virtual IEnumerator waitForDelay()
	{
		if ( !delayed )
		{
			yield return new UnityEngine.WaitForSeconds(delayTime);
		}
		delayed = true;
	}
	
	public virtual void Main()
	{
	}
}
