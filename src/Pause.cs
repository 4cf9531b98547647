using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{

    // Les script
   
    // Savegarde des states
    public PlayerState playerState;


    // Les objet de l'UI
    // Pause
    public GameObject pause;


    // Settings
    public GameObject settings;



    private bool inGame = true;



    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
        // In game
        if(Input.GetKeyDown(KeyCode.P))
        {
            
            Debug.Log("P pressed");
            
            // Pause
            
            if(inGame ==  true)
            {
                
                goPause();
                
            }
            
            
            // back in Game
            else
            {
                
                backInGame();
                
            }
            
            
        }
        
        
        
    }

    // Pause Buttonss
    ////////////////////////////////////////////
    public void goPause()
    {
        
        // on le dit le player ne peu plus avencé
        pause.SetActive(true);
        
        Debug.Log("Pause");

        inGame = false;

    }
    




    // On ouvre les settings avec le boutton
    public void settingsPause()
    {
        pause.SetActive(false);
        
        settings.SetActive(true);
        
        Debug.Log("settingsPause"); 

    }







    // On va en jeux avec le boutton
    public void backInGame()
    {
        
        // on le dit le player peu avencé
        pause.SetActive(false);
        settings.SetActive(false);
        
        
        Debug.Log("back in Game");
        
        inGame = true;

    }


    //////////////////////////////////////////////////






    /////// Button for the pause
    ////////////////////////////////////////////////

    
    // Go back in Pause
    ////////////////////////
        // On retourne dans le menu du Pause avec le boutton
    public void backInPause()
    {
  
        settings.SetActive(false);
        
        pause.SetActive(true);
        
        Debug.Log("back in Pause");

    }

    // On va dans le menu
    ////////////////////////
    public void GoMenu()
    {

        // On va au Menu avec le boutton
          SceneManager.LoadScene("MainMenu");
        
        Debug.Log("Go to the Menu");
        
        
        Debug.Log("Pas de sauvegarde encore !");
        
        

    }
    
    // % Button for pause menu button %
    /////////////////////////
    
    
    


    // Save avec le boutton
    public void Save()
    {
        
        
        // Playerstate
        playerState.SavePlayer();
        GlobalControl.Instance.SaveData();
        
        Debug.Log("Partie Sauvegardé");

    }



    // Quit avec le boutton
    public void Quit()
    {

        // On quit avec le boutton
         Debug.Log("Quit !");
        Application.Quit();
    }
}
