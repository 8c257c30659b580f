using UnityEngine;

public class ParticleDestroyer : MonoBehaviour
{
    ParticleSystem ThisParticleSystem;
    // Use this for initialization
    void Start()
    {
        ThisParticleSystem = gameObject.GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        // Removes the object once its particle system stops, for example after looping is turned
        // off.
        if (ThisParticleSystem.isPlaying != true)
        {
            Destroy(gameObject);
        }
    }
}
