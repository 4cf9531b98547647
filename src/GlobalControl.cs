/*
 * Keeps the player's data and the volume settings from one scene to the next: the first instance
 * survives every scene load and a later one removes its own object. SaveData writes the data to the
 * save file and LoadData reads it back.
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

    private string SaveFile
    {
        get { return Path.Combine(Application.persistentDataPath, "save.json"); }
    }

    public void SaveData()
    {
        File.WriteAllText(SaveFile, JsonUtility.ToJson(LocalCopyOfData));
    }

    // Sans fichier de sauvegarde les données restent telles quelles
    public bool LoadData()
    {
        if (!File.Exists(SaveFile))
        {
            Debug.Log("Pas de sauvegarde");
            return false;
        }
        LocalCopyOfData = JsonUtility.FromJson<Data>(File.ReadAllText(SaveFile));
        return true;
    }
}
