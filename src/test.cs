/*
 * Empty MonoBehaviour component whose only member is an empty Main method.
 */
using System;
using UnityEngine;

[Serializable]
public class test : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
