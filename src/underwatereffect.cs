/*
 * Switches the scene fog and skybox to an underwater look while this object is below
 * underwaterLevel, and restores the scene's own settings above it. Awake saves those settings
 * before any Update can overwrite them, and Update checks the height every frame.
 */
using System;
using UnityEngine;
[System.Serializable]
public class underwatereffect : MonoBehaviour {
    public int underwaterLevel;
    private bool defaultFog;
    private Color defaultFogColor;
    private float defaultFogDensity;
    private Material defaultSkybox;
    public Material noSkybox;
    public virtual void Awake ()
    {
        defaultFog = RenderSettings.fog;
        defaultFogColor = RenderSettings.fogColor;
        defaultFogDensity = RenderSettings.fogDensity;
        defaultSkybox = RenderSettings.skybox;
    }

    public virtual void Start (  )
    {
        
        // Needs a Camera on this object; the color is the same blue as the underwater fog, but
        // fully opaque.
        GetComponent<Camera> ().backgroundColor = new Color (0.0f, 0.4f, 0.7f, 1.0f);
    }

    public virtual void Update (  )
    {
        if ((transform.position.y < underwaterLevel)) {
            RenderSettings.fog = true;
            RenderSettings.fogColor = new Color (0.0f, 0.4f, 0.7f,
                                        0.6f);
            RenderSettings.fogDensity = 0.04f;
            RenderSettings.skybox = noSkybox;
        } else {
            RenderSettings.fog = defaultFog;
            RenderSettings.fogColor = defaultFogColor;
            RenderSettings.fogDensity = defaultFogDensity;
            RenderSettings.skybox = defaultSkybox;
        }
    }

    public virtual void Main (  )
    {
    }
}
