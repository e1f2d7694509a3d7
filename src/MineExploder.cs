/*
 * Detonates once: the first trigger entry plays the explosion particles and, if an AudioSource is
 * attached and idle, its sound.
 */
using UnityEngine;

public class MineExploder : MonoBehaviour 
{
	public ParticleSystem explosionParticle;
	bool mineAlreadyExploded = false;

    void Start()
    {
    }

	void Update () 
	{
	}

	void OnTriggerEnter (Collider other) {
		if (!mineAlreadyExploded)
		{
            // The flag is never reset, so every later trigger entry is ignored.
            mineAlreadyExploded = true;

            explosionParticle.Play ();
            if (GetComponent<AudioSource>() != null && !GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play ();
            }
        }
	}
}
