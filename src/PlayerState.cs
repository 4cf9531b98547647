using System.Collections.Generic;
using UnityEngine;


public class PlayerState : MonoBehaviour
{
    // Déclare le player
    public Player player;
    
    
    // Pour le debut de la partie
    private bool startGame;
    
    //Carastéristique du player
    private int life;
    private int moves;
    private int attacks;
    private int clank;
    private int golds;
    
    //Deck 
    private Cards hand;
    private Cards deck;

    // Points du  player
    private int score;

    // Le hash des objets ramssé
    private List<Object> objects;
    
    
    
    // Sa position du game
    private int currentCellId;
    
    // Claque fois que l'on change de scene on actualise 
    private List<int> takenObjects;


    // Start is called before the first frame update
    void Start()
    {
        hand = player.GetHand();
        deck = player.GetDeck();
        startGame = player.GetStartGame();
        life = player.GetLife();
        moves = player.GetMoves();
        attacks = player.GetAttacks();
        clank = player.GetClanks();
        golds = player.GetGolds();
        score = player.GetScore();
        objects = player.GetObjects();
        currentCellId = player.GetCurrentCellId();
        takenObjects = player.takenObjects;
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    // Fonction qui charge start game
    public void LoadStartGame()
    {

        // Comme en memoire on l'attribut du player
        player.SetStartGame(GlobalControl.Instance.LocalCopyOfData.startGame);

    }


    // Fonction qui charge le player
    public void LoadPlayer()
    {
        // Si c'est un market
        player.SetInMarket(GlobalControl.Instance.LocalCopyOfData.inMarket);

        // Deck & Hand
        player.SetHand(GlobalControl.Instance.LocalCopyOfData.hand);
        player.SetDeck(GlobalControl.Instance.LocalCopyOfData.deck);


        // Carasteristiques
        player.SetLife(GlobalControl.Instance.LocalCopyOfData.life);
        player.SetMoves(GlobalControl.Instance.LocalCopyOfData.moves);
        player.SetAttacks(GlobalControl.Instance.LocalCopyOfData.attacks);
        player.SetClanks(GlobalControl.Instance.LocalCopyOfData.clanks);
        player.SetGolds(GlobalControl.Instance.LocalCopyOfData.golds);
       
        // Points
        player.SetScore(GlobalControl.Instance.LocalCopyOfData.score);
        
        
        // Hash Objetcs
        player.SetObjects(GlobalControl.Instance.LocalCopyOfData.objects);
        
        // Cell Id
        player.SetCurrentCellId(GlobalControl.Instance.LocalCopyOfData.currentCellId);
        
        // Taken object
        player.SetTakenObjects(GlobalControl.Instance.LocalCopyOfData.takenObjects);

    }


    // Sauvegarde les variables du player
    public void SavePlayer()
    {
        
        // Si il est dans un market
        GlobalControl.Instance.LocalCopyOfData.inMarket = player.GetInMarket();
        
        
        // Save the deck and the hand
        GlobalControl.Instance.LocalCopyOfData.deck = player.GetDeck();
        GlobalControl.Instance.LocalCopyOfData.hand = player.GetHand();
        
        // Start game
        GlobalControl.Instance.LocalCopyOfData.startGame = player.GetStartGame();
        
        // Player attribute
        GlobalControl.Instance.LocalCopyOfData.life = player.GetLife();
        GlobalControl.Instance.LocalCopyOfData.moves = player.GetMoves();
        GlobalControl.Instance.LocalCopyOfData.attacks = player.GetAttacks();
        GlobalControl.Instance.LocalCopyOfData.clanks = player.GetClanks();
        GlobalControl.Instance.LocalCopyOfData.golds = player.GetGolds();
        
        
        // Points
        GlobalControl.Instance.LocalCopyOfData.score = player.GetScore();
        
        
        // Hash key/values of the objects
        GlobalControl.Instance.LocalCopyOfData.objects = player.GetObjects();
        
        // Cell Id
        GlobalControl.Instance.LocalCopyOfData.currentCellId = player.GetCurrentCellId();
        
        // Taken object
        GlobalControl.Instance.LocalCopyOfData.takenObjects = player.takenObjects;
    }



}
