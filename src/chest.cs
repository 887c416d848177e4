/*
 * Keeps a chest's loot both as a '|'-separated string and as an array of its entries. Start splits
 * the string into the array. setLoot calls updateLootString, which joins the array back into the
 * string and splits it again, so edits made to array entries reach the string.
 */
using UnityEngine;

public class chest : MonoBehaviour
{
	public string chestLootString = "";
	
	public string newLootString = "";
	
	public string[] chestLootArray;
	
	public bool looting;
	
	public bool looted;
	
	public virtual void Start()
	{
		UnityEngine.Debug.LogError("CHEST IS AWAKE");
		chestLootArray = new string[8];
		chestLootArray = chestLootString.Split("|"[0]);
	}
	
	public virtual void setLoot()
	{
		updateLootString();
		UnityEngine.Debug.LogError("CHEST POPULATING ARRAY");
	}
	
	public virtual void updateLootString()
	{
		UnityEngine.Debug.LogError(("STARTING UPDATE LOOT STRING " + chestLootString));
		// For example, entries "a" and "b" give "a" on the first pass and "a|b" on the second. An
		// empty string splits into one empty entry.
		for ( int i = 0; i < chestLootArray.Length; i++ )
		{
			if ( i == 0 )
			{
				newLootString += chestLootArray[i];
			}
			else
			{
				newLootString += ("|" + chestLootArray[i]);
			}
		}
		chestLootString = newLootString;
		chestLootArray = chestLootString.Split("|"[0]);
		// Cleared because the loop appends to it, so the next call starts from empty.
		newLootString = "";
		UnityEngine.Debug.LogError(("FINISHED UPDATE LOOT STRING " + chestLootString));
	}
	
	public virtual void Main()
	{
	}
}
