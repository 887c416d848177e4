using System.Collections;
using UnityEngine;

/// <summary>
/// On the body of an RPG warrior (child 0 of an AI3 or AIcompanion): one melee swing at what its
/// AI is attacking, then meleeCD seconds before the next can land.
/// </summary>
[System.Serializable]
public class combat : MonoBehaviour {

	public float meleeCD = 2f;
	public int minDamage = 3;
	public int maxDamage = 8;
	public bool attacking;

	public IEnumerator meleeAttack () {
		if (attacking)
			yield break;
		attacking = true;
		AI3 ai = (AI3)transform.parent.GetComponent (typeof(AI3));
		AIcompanion companion = (AIcompanion)transform.parent.GetComponent (typeof(AIcompanion));
		GameObject victim = ai != null ? ai.objToAttack : (companion != null && companion.target != null ? companion.target.gameObject : null);
		((Animation)GetComponent (typeof(Animation))).Play ("Attack", PlayMode.StopAll);
		if (victim != null && victim.GetComponent (typeof(_health)) != null)
			((_health)victim.GetComponent (typeof(_health))).doDamage (Random.Range (minDamage, maxDamage + 1));
		yield return new WaitForSeconds (meleeCD);
		attacking = false;
	}
}
