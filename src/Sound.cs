/*
 * Serializable settings record holding a named audio clip with its category, volume, looping flag
 * and audio source.
 */
using UnityEngine;

[ System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;

    public enum Type {SoundEffect, Theme};
    public Type type;

    /// <summary>
    /// The Range attribute limits the Inspector slider to 0 through 1.
    /// </summary>
    [Range(0f, 1f)]
    public float volume;
    public bool loop;

    [HideInInspector]
    public AudioSource source;


}
