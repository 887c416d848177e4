using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// On the Settings object: the player's score as of the last kill, and whether the AK was bought.
/// Every hundredth kill is reported as an achievement, as gameSettings reports the menu.
/// </summary>
[System.Serializable]
public class GetScore : MonoBehaviour {

	public int playerScore;
	public bool akBought;

	public void scoreAchieve () {
		if (playerScore > 0 && playerScore % 100 == 0) {
			Dictionary<string, object> achieveDict = new Dictionary<string, object> {
				{"SCORE", playerScore}, {"AK BOUGHT", akBought}
			};
			Debug.Log (Analytics.CustomEvent ("ScoreAchieved", achieveDict));
		}
	}
}
