/*
 * Empty serializable component class with no fields or behaviour.
 */
using UnityEngine;

[System.Serializable]
public class equipment : MonoBehaviour 
{
}
