/*
 * Shifts the scene's ambient sky colour toward colors[0] after the player enters this trigger.
 */
using UnityEngine;
using System.Collections;

public class enterArea : MonoBehaviour
{
	private int currentColor = 0;
	
	public float changeTime;
	
	public Color[] colors;
	
	public bool triggerEntered;
	
	public virtual void Update()
	{
		if ( triggerEntered )
		{
			// A new coroutine starts every frame while the flag is set. That continues until the
			// first one finishes its changeTime wait and clears the flag.
			StartCoroutine(changeLighting());
		}
	}
	
	public virtual IEnumerator changeLighting()
	{
		// Each run blends only a step of changeTime times deltaTime, starting from the current
		// ambient light.
		UnityEngine.RenderSettings.ambientSkyColor = UnityEngine.Color.Lerp(UnityEngine.RenderSettings.ambientLight, colors[0], (changeTime * UnityEngine.Time.deltaTime));
		yield return new UnityEngine.WaitForSeconds(changeTime);
		triggerEntered = false;
	}
	
	public virtual void OnTriggerEnter(Collider player)
	{
		if ( player.tag == "Player" )
		{
			triggerEntered = true;
		}
	}
	
	public virtual void Main()
	{
	}
}
