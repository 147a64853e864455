/*
 * Keeps one sound player across scene loads. The first copy to wake becomes the shared instance
 * and gets an AudioSource for each Sound, later copies destroy themselves, and Play looks a sound
 * up by name.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    public Sound[] sounds;

    void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            return;
        }

        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
        }
    }

    public void Play(string name)
    {
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.LogWarning("Sound: " + name + " not found!");
            return;
        }

        // With volume 1 and volumeVariance 0.2, for example, the factor is drawn between 0.9 and
        // 1.1.
        s.source.volume = s.volume * (1 + Random.Range(-s.volumeVariance / 2, s.volumeVariance / 2));
        s.source.pitch = s.pitch * (1 + Random.Range(-s.pitchVariance / 2, s.pitchVariance / 2));
        s.source.Play();
    }
}
