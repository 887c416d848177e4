/*
 * Holds scene-wide references; AI3 takes its companion target from the first companionOBJ entry.
 */
using UnityEngine;

[System.Serializable]
public class RPGSettings : MonoBehaviour
{
    public GameObject mainPlayer;

    public GameObject[] companionOBJ;

    public bool PCMODE;

    public RPGSettings(){}

    public virtual void Awake(){

        if(PCMODE){
        }

    }
}
