/*
 * Gives each configured sound its own AudioSource on this object and plays sounds by name. At
 * scene start it restores the volume values saved in GlobalControl when the player had set them.
 * SaveVolume stores the current values there, together with the flag that selects that path on the
 * next scene's Start.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Each entry's source is filled in Awake, so Play can only be used after Awake has run.
    /// </summary>
    public Sound[] sounds;
    private float themeVolume;
    private float interactionVolume;
    /// <summary>
    /// SaveVolume sets GlobalControl's copy of this flag to true; Start reads it here.
    /// </summary>
    private bool controlVolume;

    void Awake() //Instantiation des ressources sonores + parametres
    {
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.loop = s.loop;
        }
    }

    void Start()
    {
        controlVolume = GlobalControl.Instance.controlVolume; //Si le joueur avait ajusté les paramètres il seront sauvegardés via les variables booléennes et numériques
        if (controlVolume)
        {
            themeVolume = GlobalControl.Instance.themeVolume;
            interactionVolume = GlobalControl.Instance.interactionVolume;
            setThemeVolume(themeVolume);
            setInteractionVolume(interactionVolume);
        }
        else
        {
            //Sinon chargement des paramètres par default
            Sound theme = Array.Find(sounds, sound => sound.type == Sound.Type.Theme);
            Sound interaction = Array.Find(sounds, sound => sound.name == "Coin");
            themeVolume = theme.volume;
            interactionVolume = interaction.volume;
        }
    }

    public void Play(string name) //fonction utilisée a chaque interaction sonore 
    {
        // Array.Find returns null when no entry has this name, so an unknown name logs a warning
        // instead of throwing.
        Sound s = Array.Find(sounds, sound => sound.name == name); //first choice -> Find method match a solution in the Array, return that sound otherwise return null
        if (s == null)
        {
            Debug.LogWarning("sound: " + name + " not found!");
            return;
        }
        s.source.Play();
        Debug.Log("sound:" + s.name + "played volume:" + s.volume);
    }

    public void setThemeVolume(float v) //fonction utilisée par les sliders volume
    {
        Sound theme = Array.Find(sounds, sound => sound.type == Sound.Type.Theme);
        theme.source.volume = v;
        themeVolume = v;
    }

    public void setInteractionVolume(float v) //fonction utilisée par les sliders volume
    {
        foreach (Sound s in sounds)
        {
            if (s.type != Sound.Type.Theme)
            {
                s.source.volume = v;
                Debug.Log("Change source interactionVolume");
            }
        }
        interactionVolume = v;
    }

    public void SaveVolume() //sauvegarde les paramètres ajustés par le joueur
    {
        GlobalControl.Instance.themeVolume = themeVolume;
        GlobalControl.Instance.interactionVolume = interactionVolume;
        // Setting this flag makes the next AudioManager's Start load these values rather than the
        // defaults.
        GlobalControl.Instance.controlVolume = true;
    }
}
