using UnityEngine;

public class story : MonoBehaviour 
{
	//this is the spawn holder, children hold the top half of each of the stores npcs
	public Transform Holder;// this is our inital spawn holder
	public Transform[] spawns;

	public bool tutorial;
	public questManager qManger;
	// Use this for initialization

	public virtual void Awake()
	{
		// Sized from the holder's children at wake, so spawns added later are not included.
		spawns = new Transform[Holder.childCount]; // make this an array
		for(int i = 0; i < Holder.childCount; i++)
		{	
			this.spawns[i] = Holder.GetChild(i);
		}
	}
	
	public virtual void Start()
	{
			// Gives quest 1005 once, on the first start while tutorial is false.
			if(!tutorial)
		{
		
			tutorial = true;
			qManger.addQuest(1005);
		}
	}	

}
