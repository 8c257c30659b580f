/*
 * A trigger zone that slows the player and dissolves named cubes. With Drag above 0, a player
 * entering plays the sound and has its Rigidbody2D drag multiplied by 8, and leaving divides it by
 * 8. An object whose name matches a CubeName entry plays the sound on entry, spawns dissolve
 * particles and gets its drag set to Drag. When it leaves, the particles stop looping and the
 * object is destroyed.
 */
using UnityEngine;

public class PoisenWaterEffect : MonoBehaviour {

    public string[] CubeName;
    public int Drag;
    public GameObject DissolveParticals;
    public AudioClip ActivationSound;

    // Use this for initialization
    void Start () {
		
	}

    void OnTriggerEnter2D(Collider2D Other)
    {
        if (Other.gameObject.tag == "Player" && Drag > 0)
        {
            GetComponent<AudioSource>().PlayOneShot(ActivationSound, 0.05f * PlayerPrefs.GetInt("VolumeNumber"));
            // Multiplying keeps the player's own drag: 0.5 becomes 4, and leaving brings it back
            // to 0.5.
            Other.gameObject.GetComponent<Rigidbody2D>().drag = Other.gameObject.GetComponent<Rigidbody2D>().drag * 8;
        }
        // A name listed twice matches twice, so the sound and dissolve run twice.
        for (int i = 0; i < CubeName.Length; i++)
        {
            if (Other.gameObject.name == CubeName[i])
            {
                GetComponent<AudioSource>().PlayOneShot(ActivationSound, 0.05f * PlayerPrefs.GetInt("VolumeNumber"));
                CubeDissolve(Other.gameObject);
            }
        }

    }

    void OnTriggerExit2D(Collider2D Other)
    {
        if (Other.gameObject.tag == "Player" && Drag > 0)
        {
            Other.gameObject.GetComponent<Rigidbody2D>().drag = Other.gameObject.GetComponent<Rigidbody2D>().drag / 8;
        }

        for (int i = 0; i < CubeName.Length; i++)
        {
            if (Other.gameObject.name == CubeName[i])
            {
                CubeDestroy(Other.gameObject);
            }
        }
    }

    public void CubeDissolve(GameObject CubeToDrag)
    {
        GameObject DissolveParticles = GameObject.Instantiate(DissolveParticals, CubeToDrag.transform.position, Quaternion.identity);
        // The rename lets CubeDestroy find the effect by name; with several present, Find returns
        // only one of them.
        DissolveParticles.name = "DissolveParticals";
        // Drag is set here, not multiplied, so the cube's earlier drag is replaced.
        CubeToDrag.GetComponent<Rigidbody2D>().drag = Drag;
    }

    public void CubeDestroy(GameObject CubeToDestroy)
    {
        // With looping off, the system finishes its current cycle instead of emitting forever.
        GameObject.Find("DissolveParticals").GetComponent<ParticleSystem>().loop = false;
        Destroy(CubeToDestroy);
    }
}
