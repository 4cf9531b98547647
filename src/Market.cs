using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Market : MonoBehaviour
{

    //// Objet joueur
    public GameObject player;

    //// Objet 
    public GameObject crown;
    public GameObject bag;
    public GameObject key;
    public GameObject buttonMarket;

    
    // Start is called before the first frame update
    void Start()
    {
        
        
      

        // Comme il n'a pas ses gold
        if (player.GetComponent<Player>().GetGolds() < 7)
        {

            Debug.Log("youhouuuuu");
            // crown
            crown.GetComponent<Image>().color = new Color(0.0f, 0.0f, 50f, 100f);
            // bag
            bag.GetComponent<Image>().color = new Color(0.0f, 0.0f, 50f, 100f);
            //key
            key.GetComponent<Image>().color = new Color(0.0f, 0.0f, 50f, 100f);
        
        }

        else
        {
            // crown
            crown.GetComponent<Image>().color = new Color(0.0f, 100f, 100f, 100f);
            // bag
            bag.GetComponent<Image>().color = new Color(0.0f, 100f, 100f, 100f);
            //key
            key.GetComponent<Image>().color = new Color(0.0f, 100f, 100f, 100f);
            
            
        }

    }


    // Update is called once per frame
    void Update()
    {
        
    }



    // Return to the board
    public void returnToBoard()
    {
        player.GetComponent<PlayerState>().SavePlayer();
        SceneManager.LoadScene("Board_01");
    }




    // Go to the market
    public void goToMarket()
    {
        
        
        player.GetComponent<Player>().SetInMarket(true);
        
        player.GetComponent<PlayerState>().SavePlayer();
        
        SceneManager.LoadScene("Market");

    }






    // Add crown
    public void addCrown()
    {
        // Si il a ses gold
        if (player.GetComponent<Player>().GetGolds() >= 7)
        {
            
            player.GetComponent<Player>().AddObjects("crown", 10);
            player.GetComponent<Player>().SetGolds(player.GetComponent<Player>().GetGolds() - 7);
            player.GetComponent<Player>().SetScore(player.GetComponent<Player>().GetScore() + 10);
        }
            
    }


    // Add bag
    public void addBag()
    {
        // Si il a ses gold
        if (player.GetComponent<Player>().GetGolds() >= 7)
        {
            
            player.GetComponent<Player>().AddObjects("bag", 5);
            player.GetComponent<Player>().SetGolds(player.GetComponent<Player>().GetGolds() - 7);
            player.GetComponent<Player>().SetScore(player.GetComponent<Player>().GetScore() + 5);
        }
            
    }


    // Add key
    public void addKey()
    {
        // Si il a ses gold
        if (player.GetComponent<Player>().GetGolds() >= 7)
        {
            
            player.GetComponent<Player>().AddObjects("key", 5);
            player.GetComponent<Player>().SetGolds(player.GetComponent<Player>().GetGolds() - 7);
            player.GetComponent<Player>().SetScore(player.GetComponent<Player>().GetScore() + 5);
        }
            
    }
}
