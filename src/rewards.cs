using UnityEngine;

/// <summary>
/// On the Player: the reward for a watched ad. addPlayed says an ad has finished; LevelS pays the
/// reward, marking it given with reward() and clearing both flags with reset().
/// </summary>
[System.Serializable]
public class rewards : MonoBehaviour {

	public bool rewardGiven;
	public bool addPlayed;

	public void reward () {
		rewardGiven = true;
	}

	public void reset () {
		rewardGiven = false;
		addPlayed = false;
	}
}
