using UnityEngine;

/// <summary>
/// Ambient sound: starts its AudioSource on Awake and sets the volume to AudioMultiplier times the
/// saved VolumeNumber every frame, so lowering AudioMultiplier fades it out.
/// </summary>
public class PlaySoundOnAwake : MonoBehaviour
{
    public float AudioMultiplier;

    void Awake()
    {
        GetComponent<AudioSource>().Play();
    }

    void Update()
    {
        GetComponent<AudioSource>().volume = AudioMultiplier * PlayerPrefs.GetInt("VolumeNumber");
    }
}
