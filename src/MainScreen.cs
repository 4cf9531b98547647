/*
 * Plays the theme on the title screen and handles its buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainScreen : MonoBehaviour
{
    public AudioManager audioManager;

    void Start()
    {
        Debug.Log("play son theme");
        FindObjectOfType<AudioManager>().Play("Theme");
    }

    public void Play()
    {
        // LoadScene finishes in the next frame, so the flag and volume saved below reach
        // GlobalControl before the board scene starts.
        SceneManager.LoadScene("Board_01", LoadSceneMode.Single);
        GlobalControl.Instance.LocalCopyOfData.startGame = true;
        audioManager.SaveVolume();
        Debug.Log("Board_01");
    }

    public void Quit()
    {
        Debug.Log("Quit !");
        Application.Quit();
    }

    public void Introduction()
    {
        Debug.Log("Introduction");
    }

    public void Load()
    {
        Debug.Log("Load Game");
        if (GlobalControl.Instance.LoadData())
        {
            SceneManager.LoadScene("Board_01", LoadSceneMode.Single);
        }
    }
}
