/*
 * A MonoBehaviour whose Start, Update and Main hooks are all empty.
 */
using UnityEngine;

public class addAchieve : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
