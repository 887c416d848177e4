/*
 * Gives a splatter a random spin about its local Y axis, then fades its material alpha from zero
 * up to one and back down. With SmartDestroy set, it is removed once alpha reaches zero. Otherwise
 * it is destroyed after ManualDestroyTime seconds, whatever the fade has reached.
 */
using UnityEngine;

[System.Serializable]
public class SplatterInitialization : MonoBehaviour
{
    /// <summary>
    /// These are rates in alpha per second, not durations: 1.0 fades in over about one second, and
    /// 0.05 fades out over about twenty.
    /// </summary>
    public float fadeInTime = 1.0f;
    public float fadeOutTime = 0.05f;
    private bool fadeout = false;
    public bool SmartDestroy = false;
    public float ManualDestroyTime = 5.0f;

    public void Start()
    {
        
        float randomAngleY = Random.value * 360;
        Quaternion tempQuat = transform.localRotation;
        Vector3 tempAngles = tempQuat.eulerAngles;
        tempAngles.y = randomAngleY;
        tempQuat.eulerAngles = tempAngles;
        transform.localRotation = tempQuat;
        
        // Starts fully transparent so Update can fade it in.
        int newAlpha = 0; 
        Color tempColor = GetComponent<Renderer>().material.color; 
        tempColor.a = newAlpha; 
        GetComponent<Renderer>().material.color = tempColor; 
        fadeout = false; 
        
        if (!SmartDestroy)
            Destroy(gameObject,ManualDestroyTime);
    }
    
    public void Update()
    { 

        if (GetComponent<Renderer>().material.color.a < 1.0f && fadeout == false)
        
        {
            float Alpha = (GetComponent<Renderer>().material.color.a) + Time.deltaTime * fadeInTime; 
            Color tempColor = GetComponent<Renderer>().material.color; 
            tempColor.a = Alpha; 
            GetComponent<Renderer>().material.color = tempColor;
        }
        
        else
        {
        // Once alpha reaches 1, this flag stays true, so the fade-in branch is never taken again
        // and alpha only falls from here on.
        fadeout = true;
        
        if (fadeout == true)
            if(GetComponent<Renderer>().material.color.a <= 0 && SmartDestroy == true)
            { 
                Destroy(gameObject); 
            }
        
        if (fadeout == true)
        {
            float Alphafading = (GetComponent<Renderer>().material.color.a) - Time.deltaTime * fadeOutTime; 
            Color fadingtempColor = GetComponent<Renderer>().material.color; 
            fadingtempColor.a = Alphafading; 
            GetComponent<Renderer>().material.color = fadingtempColor; 
        }
     }
 }
}
