/*
 * On InputReceive, plays a drop sound and spawns ObjectToInstantiate at this object's position. It
 * names the new object ObjectName and its "Cube" child ObjectName plus "s", but only when no
 * object with that name exists and nothing is carried.
 */
using UnityEngine;

public class CubeDropperScript : MonoBehaviour
{
    public GameObject ObjectToInstantiate;
    public string ObjectName;
    AudioClip ActivationSound;

    void Start()
    {
        ActivationSound = Resources.Load("Audio/CubeDrop") as AudioClip;
    }

    void InputReceive()
    {
        if (GameObject.Find(ObjectName) == null && PlayerPrefs.GetInt("CarryingCube") == 0)
        {
            // Volume scales linearly with the stored VolumeNumber; for example, 10 gives 0.5.
            GetComponent<AudioSource>().PlayOneShot(ActivationSound, 0.05f * PlayerPrefs.GetInt("VolumeNumber"));
            GameObject CubeTemp = Instantiate(ObjectToInstantiate, gameObject.transform.position,
            Quaternion.identity);
            CubeTemp.name = ObjectName;
            if(CubeTemp.transform.Find("Cube") != null)
                CubeTemp.transform.Find("Cube").name = ObjectName + "s";
        }
    }
    void InputRemove()
    {
    }
}
