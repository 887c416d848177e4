/*
 * A MonoBehaviour with only an empty Main method and no behaviour.
 */
using UnityEngine;

public class blood : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
