using UnityEngine;

/// <summary>
/// Ambient sound: starts its AudioSource on Awake at AudioMultiplier times the saved VolumeNumber and
/// sets that volume again every frame, so lowering AudioMultiplier fades it out.
/// </summary>
public class PlaySoundOnAwake : MonoBehaviour
{
    public float AudioMultiplier;

    void Awake()
    {
        Update();
        GetComponent<AudioSource>().Play();
    }

    void Update()
    {
        GetComponent<AudioSource>().volume = AudioMultiplier * PlayerPrefs.GetInt("VolumeNumber");
    }
}
