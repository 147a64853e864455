/*
 * Serializable settings for one named clip: base volume and pitch, their variances, and a hidden
 * AudioSource slot.
 */
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume = 1f;
    [Range(0f, 1f)]
    public float volumeVariance = 0.1f;

    [Range(0.1f, 3f)]
    public float pitch = 1f;
    [Range(0f, 1f)]
    public float pitchVariance = 0.1f;

    [HideInInspector]
    public AudioSource source;
}
