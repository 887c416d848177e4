/*
 * Empty virtual hooks for button presses and setting a name, for subclasses to override.
 */
using UnityEngine;

public class npc_q_button : MonoBehaviour
{	
public virtual void buttonPress()
{
}

public virtual void SetBTNName(string _name)
{
}
}
