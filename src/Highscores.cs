/*
 * Sends a name and score to the web server as a query-string request, and fetches the score list
 * and writes it into the high-score label as numbered lines. Both public methods start coroutines,
 * so they return before the request ends, and failures are only logged.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the Settings object: sends a score to the game's web server and shows the downloaded list
/// on the high-score panel.
/// </summary>
[System.Serializable]
public class Highscores : MonoBehaviour {

	public string webURL = "http://warz-game.example/cp/";
	public Text highscoreText;

	public void AddNewHighscore (string name, int score) {
		StartCoroutine (UploadNewHighscore (name, score));
	}

	IEnumerator UploadNewHighscore (string name, int score) {
		WWW www = new WWW (webURL + "addHighscore.php?name=" + WWW.EscapeURL (name) + "&score=" + score);
		yield return www;
		if (string.IsNullOrEmpty (www.error))
			Debug.Log ("Upload Successful");
		else
			Debug.LogError ("Error uploading: " + www.error);
	}

	public void DownloadHighscores () {
		StartCoroutine (DownloadHighscoresFromDatabase ());
	}

	IEnumerator DownloadHighscoresFromDatabase () {
		WWW www = new WWW (webURL + "getHighscores.php");
		yield return www;
		if (!string.IsNullOrEmpty (www.error)) {
			Debug.LogError ("Error Downloading: " + www.error);
			yield break;
		}
		string[] entries = www.text.Split (new char[] {'\n'}, System.StringSplitOptions.RemoveEmptyEntries);
		string list = "";
		for (int i = 0; i < entries.Length; i++) {
			// Each non-empty line is read as name|score, and fields after the second are ignored;
			// for example, "Ann|120" as the first line becomes "1. Ann - 120".
			string[] entry = entries [i].Split ('|');
			list += (i + 1) + ". " + entry [0] + " - " + entry [1] + "\n";
		}
		if (highscoreText != null)
			highscoreText.text = list;
	}
}
