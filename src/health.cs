using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's health in wave mode. Hits lower bu; the hurt overlay shows how much is missing,
/// and at 0 or below gameSettings.dead opens the death screen.
/// </summary>
[System.Serializable]
public class health : MonoBehaviour {

	public int bu = 250;
	public int maxHealth = 250;
	public Image hurtOverlay;
	private int lastBu;

	void Start () {
		lastBu = bu;
	}

	void Update () {
		if (bu < lastBu && maxHealth > 0)
			setAlpha ((maxHealth - bu) * 255 / maxHealth);
		lastBu = bu;
		if (bu <= 0)
			((gameSettings)GameObject.FindWithTag ("Settings").GetComponent (typeof(gameSettings))).dead = true;
	}

	/// <summary>
	/// Sets the hurt overlay's alpha, 0 (hidden) to 255.
	/// </summary>
	public void setAlpha (int alpha) {
		if (hurtOverlay == null)
			return;
		Color c = hurtOverlay.color;
		c.a = Mathf.Clamp01 (alpha / 255f);
		hurtOverlay.color = c;
	}
}
