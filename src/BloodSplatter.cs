/*
 * Flings a blood chunk in a random direction as it spawns. If it hits an object whose tag is
 * listed in AllowedTags, it stamps a randomly sized splatter with a random material at the contact
 * point, parents the splatter to what it hit and removes itself. Otherwise the chunk expires after
 * TimeToLive seconds.
 */
using UnityEngine;

[System.Serializable]
public class BloodSplatter : MonoBehaviour
{
    public Transform BloodSplatterPrefabSmall;
    public Material[] SplatterMaterials;
    public float ChunkSpeed = 10000;
    public float RandomSizeFrom = 0.3f;
    public float RandomSizeTo = 1.0f;
    public float TimeToLive = 1.0f;
    public string[] AllowedTags;
    private float Size;

    public void Start()
    {
      // Each axis gets its own force between -ChunkSpeed and ChunkSpeed, applied once. This object
      // needs a Rigidbody.
      gameObject.GetComponent<Rigidbody>().AddForce(Random.Range(-ChunkSpeed,ChunkSpeed),Random.Range(-ChunkSpeed,ChunkSpeed),Random.Range(-ChunkSpeed,ChunkSpeed));
      Destroy(gameObject, TimeToLive);
    }
    
    public void OnCollisionEnter(Collision col)
    {
        for (int i=0; i < AllowedTags.Length; i++)
        {
             if(col.gameObject.tag == AllowedTags[i])
             {
                    Size = Random.Range(RandomSizeFrom, RandomSizeTo);
                    // The scale is written onto the prefab itself before instantiating, so the new
                    // copy inherits it.
                    BloodSplatterPrefabSmall.localScale = new Vector3(Size,Size,Size);
                    int materialIndex = Random.Range (0, SplatterMaterials.Length);
                    ContactPoint contact = col.contacts[0];
                    // Turning up onto the contact normal lays the splatter flat on the hit
                    // surface.
                    Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
                    Transform splatter = Instantiate(BloodSplatterPrefabSmall, contact.point, rotation);
                    splatter.GetComponent<Renderer>().material = SplatterMaterials[materialIndex];
                    splatter.parent = col.transform;
                    Destroy(gameObject);
             }
        }
    }
}
