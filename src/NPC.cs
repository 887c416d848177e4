using UnityEngine;

[System.Serializable]
public class NPC : MonoBehaviour {
	//bool that tells whether or not this NPC has a quest associated with them (provide)
	public bool questGiver;
	//bool that tells whether or not this NPC has been assigned a quest and is awaiting player interaction to acquire the quest
	public bool availableQuest;
	/// <summary>
	/// A zero entry means an empty slot and is skipped.
	/// </summary>
	public int[] questID;
	public int[] questsAccepted;
	public string npc_name = "NPC_";
	public GameObject questIcon;
	public questManager qManager;
	public int questCount;

	public void Awake()
	{
		// Hidden in Awake so that Start alone decides whether the icon shows.
		questIcon.SetActive(false);
	}

	public void Start()
	{
		for (int i = 0; i < questID.Length; i++)
		{
			if (questID[i] != 0 && questGiver == true)
			{
				qManager.findQ(questID[i].ToString());
				availableQuest = true;
				questIcon.SetActive(true);
			}
		}
		// Sized to match questID so the two arrays can be indexed together.
		questsAccepted = new int[questID.Length];
	}
}
