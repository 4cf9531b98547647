/*
 * Keeps the player's data and the volume settings from one scene to the next: the first instance
 * survives every scene load and a later one removes its own object. SaveData writes the data to the
 * save file.
 */
using System.IO;
using UnityEngine;

public class GlobalControl : MonoBehaviour
{
    public static GlobalControl Instance;

    // Info du joueur entre les scenes
    public Data LocalCopyOfData = new Data();

    // Parametres du son
    public bool controlVolume;
    public float themeVolume;
    public float interactionVolume;

    void Awake()
    {
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void SaveData()
    {
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "save.json"), JsonUtility.ToJson(LocalCopyOfData));
    }
}
