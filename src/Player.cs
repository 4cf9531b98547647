using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class Object
{
    public string name;
    public int value;

    public Object(string n, int v)
    {
        name = n;
        value = v;
    }
}
public class Player : MonoBehaviour
{
    // Carastérisque du player
    public bool startGame;
    public bool inMarket;

    [Header("Player carasteristics")]
    public int life = 9;
    public int moves;
    public int attacks;
    public int actions;
    public int clanks;
    public int golds;
    public bool dragon;
    public int score;
    
    // Déffinir pour le mettre en cache au début du jeu
    public Cards  deck = new Cards();
    
    // Déffinir pour mettre les cartes actives
    public Cards hand = new Cards();

    // Definir pour mettre les objets qui ait pris
    public List<Object> objects = new List<Object>();





    // Les chemins du player
    // Le terrain
    
    // Champs
    [Header("First parameter")]

    public GameObject currentCell;
    public int currentCellId;

    public GameObject[] cells;


    // Instance l'objet de la ation des cartes
    public GameObject cardPrefab;
    
    // Objet cell pour créer des cell
    public GameObject cellPrefab;

    // Instance l'objet du board
    public GameObject board;


    // Field pour les UI du joueur
    [Header("Player UI")]

    // UI pour le score
    public GameObject playerScore;
    
    // UI pour les moneys
    public GameObject playerGolds;
    
    // UI pour la vie
    public GameObject playerLife; 
    
    // UI pour les attacks
    public GameObject playerAttacks; 
    
    // UI pour l'actions'
    public GameObject playerActions;
    
    // UI pour les clanks
    public GameObject playerClanks; 
    
    // UI pour les moves
    public GameObject playerMoves; 
    
    // UI pour le boutton du Market
    public GameObject buttonMarket;


    // Sauvegarde des objets ramassés
    public List<int> takenObjects;


    // Predefined Function
    //////////////////////

    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<PlayerState>().LoadStartGame();

        if(startGame)
        {
            
            // On charge la liste en mémoire
            deck =gameObject.GetComponent<JSONReader>().BuildPlayerDeck();


             // Context info
            foreach(Card card in deck.cards)
            {
                Debug.Log(card.id);
                
            }

            currentCellId = currentCell.GetComponent<Cell>().GetId();


            // On récupèrel'ensemble des cells
            cells = GameObject.FindGameObjectsWithTag("Cell");


            // On positionne le player
            transform.position = currentCell.transform.position;



            // On passe le player en position de debut de partie
            startGame = false;   

            DrawCards();

        }

        // Le joueur a des states précedents
        else
        {
            gameObject.GetComponent<PlayerState>().LoadPlayer();
            

            // On récupèrel'ensemble des cells
            cells = GameObject.FindGameObjectsWithTag("Cell");
            

            



            // On positionne le player sur la cell 
            for(int i = 0; i < cells.Length ; i++)
            {

                if(cells[i].GetComponent<Cell>().GetId() == currentCellId)
                {
                     transform.position = cells[i].transform.position;
                    SetCurrentCell(cells[i]);
                }
               
            }
            
            
            // Si la current Cell est un market active l'UI
            if(GetCurrentCell().GetComponent<Cell>().GetType().ToString() == "Market")
            {
                buttonMarket.SetActive(true);
                
                SetInMarket(true);
            }
            
            // Si non deppactive l'UI
            else
            {
                buttonMarket.SetActive(false);
                
            }
            
            
            Move();

        }






    }

    // Update is called once per frame
    void Update()
    {
        
    }
    ///////////////////////




    // Fonction
    ///////////////////
    // Function Move
    public void Move()
    {
        
        // On récupère l'enssemble des mouvement réalisable par la cell du joueur
        
        Cell.Line[] currentCellLines = currentCell.GetComponent<Cell>().GetLines();



        // Pour chaque ligne
        if (moves > 0)
        {
            
            for (int i = 0;i < currentCellLines.Length;i++)
            {    
                // Pour chaque cell on vérifie que ce sont les bonnes 
                for(int j=0;j<cells.Length;j++)
                {
                    
                    if(cells[j].GetComponent<Cell>().GetId() == currentCellLines[i].id)
                    {

                        // Si le passag necessite de clef
                        if(currentCellLines[i].key > 0)
                        {
                            // On vérifie que l'on porte une key
                    
                            foreach (var name in objects)
                            { 
                                // Si il l'a utilise
                                if(name.name == "key")
                                {
                                    if(currentCellLines[i].moves > moves || currentCellLines[i].monsters >= (life + attacks))
                                    {
                                        break;
                                    }
                                    
                                    
                                    // On signale de la case que l'on peut prendre l'objet
                                    cells[j].GetComponent<Cell>().SetMoveCost(currentCellLines[i].moves);
                                    cells[j].GetComponent<Cell>().SetAttackCost(currentCellLines[i].monsters);

                                    cells[j].GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 0f, 0.5f);
                                    cells[j].GetComponent<CircleCollider2D>().enabled = true;
                                    
                                    break;
                                }

                            }


                        }
                        
                        
                        // Si les montres ou le mouvement necessite moins sa movne on peut prendre le couleur en jaune
                       else if(currentCellLines[i].moves <= moves && currentCellLines[i].monsters < (life + attacks))
                        {
                            
                            // On signale de la case que l'on peut prendre l'objet
                                    cells[j].GetComponent<Cell>().SetMoveCost(currentCellLines[i].moves);
                                    cells[j].GetComponent<Cell>().SetAttackCost(currentCellLines[i].monsters);

                                    cells[j].GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 0f, 0.5f);
                                    cells[j].GetComponent<CircleCollider2D>().enabled = true;
                        }
                        
                    }
                    
                    
                }
                
            }
            
            
        }
        
        
        // Si il n'a plus de mouvement il peu pas avancé nul part
        else
        {
            // On récupère les cases actuelles pour leurs informations
            GameObject[] cells = GameObject.FindGameObjectsWithTag("Cell");


            // On renvoie les positions à la normal
            for(int i = 0; i < cells.Length ; i++)
            {
                cells[i].GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f, 0.5f);
                cells[i].GetComponent<CircleCollider2D>().enabled = false;
                
            }
            
        }
        
        

    }
    
    
    // Draw cards
    public void DrawCards()
    {

        // On mix le DECK
        
        ShuffleDeck();
        
        
        // Affiche 5 cards
        int cardCount = 5;

        for(int i = 0;i < cardCount; i++)
        {
            
            if(deck.cards[i].dragon == true)
            {
                SetDragon(true);
            }
            
            cardCount += deck.cards[i].draw;
            // On ajoute les boost de cartes
            clanks += deck.cards[i].clank;
            actions += deck.cards[i].action;
            moves += deck.cards[i].move;
            attacks += deck.cards[i].attack;
            golds += deck.cards[i].gold;
            score += deck.cards[i].score;
            life += deck.cards[i].life;
            
            
            // Boost des UI
            playerLife.GetComponent<Text >().text = "Life : " + life;
            playerScore.GetComponent<Text >().text = "Score : " + score;
            playerGolds.GetComponent<Text >().text = "Gold : " + golds;
            playerAttacks.GetComponent<Text >().text = "Attacks :  " + attacks;
            playerMoves.GetComponent<Text >().text = "Moves :     " + moves;
            playerActions.GetComponent<Text >().text = "Actions :   " + actions;
            playerClanks.GetComponent<Text >().text = "Clanks : " + clanks;

            hand.cards.Add(deck.cards[i]);
            
            
            // On affiche les cartes dans notre UI
            cardPrefab.GetComponent<ImageCard>().SetImage(deck.cards[i].image);


            // Instance card et recupèere les renseignements de cartes
            GameObject cardInstance =   Instantiate(cardPrefab,new Vector3(-5 + 2.5f * i, - 4, -1.5f), Quaternion.identity);
            

            cardInstance.GetComponent<ImageCard>().id = deck.cards[i].id;
            
            cardInstance.GetComponent<ImageCard>().name = deck.cards[i].name;
            
            cardInstance.GetComponent<ImageCard>().image = deck.cards[i].image;
            
            cardInstance.GetComponent<ImageCard>().type = deck.cards[i].type;
            
            cardInstance.GetComponent<ImageCard>().actionCost = deck.cards[i].actionCost;
            
            cardInstance.GetComponent<ImageCard>().clankCost = deck.cards[i].clankCost;
            
            cardInstance.GetComponent<ImageCard>().attackCost = deck.cards[i].attackCost;
            
            cardInstance.GetComponent<ImageCard>().draw = deck.cards[i].draw;
            
            cardInstance.GetComponent<ImageCard>().move = deck.cards[i].move;
            
            cardInstance.GetComponent<ImageCard>().attack = deck.cards[i].attack;
            
            cardInstance.GetComponent<ImageCard>().dragon = deck.cards[i].dragon;
            
            cardInstance.GetComponent<ImageCard>().gold = deck.cards[i].gold;
            
            cardInstance.GetComponent<ImageCard>().score = deck.cards[i].score;
            
            cardInstance.GetComponent<ImageCard>().life = deck.cards[i].life;
            
            cardInstance.GetComponent<ImageCard>().description = deck.cards[i].description;
        }

        
                
                
                
            
        
        // On recalcule les mouvements possibles
        // Action with the drawcards
        Move();
    }
    
    
    // Shuffle the deck
    public void ShuffleDeck()
    {    
        // On prend chaque card de la liste du deck
        for(int i = 0; i < deck.cards.Count;i++)
        {
            Card temp = deck.cards[i];


            // On choisi aléatoirement une autre card de se deck
            int randomIndex = Random.Range(i,deck.cards.Count);
            
            deck.cards[i] = deck.cards[randomIndex];
            deck.cards[randomIndex] = temp;
            
        }
    }
    
    // Add card in the deck
    public void AddCardToDeck(Card card)
    {
        // Ajoute carte
        deck.cards.Add(card);
        
    }
    
    
    
    // Parteur
    public GameObject[] GetCells()
    {
        return cells;
    }
    public Cards GetHand()
    {
        return hand;
    }
    public Cards GetDeck()
    {
        return deck;
    }
    public bool GetStartGame()
    {
        return startGame;
    }
    public int GetMoves()
    {
        return moves;
    }
    public int GetLife()
    {
        return life;
    }
    public int GetScore()
    {
        return score;
    }
    public List<Object> GetObjects()
    {
        return objects;
    }
    public bool GetInMarket()
    {
        return inMarket;
    }
    public int GetClanks()
    {
        return clanks;
    }
    public int GetGolds()
    {
        return golds;
    }
    public int GetAttacks()
    {
        return attacks;
    }

    // Warning position de la cellgameobject
    public GameObject GetCurrentCell()
    {
        return currentCell;
    }
    // Integer de sa position sert pour le sauvegardé
    public int GetCurrentCellId()
    {
        return currentCellId;
    }
    public bool GetDragon()
    {
        return dragon;
    }
    public int GetActions()
    {
        return actions;
    }
    

    // Mutateur
    public void SetActions(int newActions)
    {
        actions = newActions;
        playerActions.GetComponent<Text >().text = "Actions :   " + actions;
    }
    public void SetHand(Cards newHand)
    {
        hand = newHand;
    }
    public void SetDeck(Cards newDeck)
    {
        deck = newDeck;
    }
    public void SetStartGame(bool newStartGame)
    {
        startGame = newStartGame;
    }

    // Warning position de la cellgameobject
    public void SetCurrentCell(GameObject newCell)
    {
        
        currentCell = newCell;
        currentCellId = newCell.GetComponent<Cell>().GetId();
    }
    // Integer de sa position sert pour le sauvegardé
    public void SetCurrentCellId(int newCellId)
    {
        currentCellId = newCellId;
    }
    public void SetMoves(int newMoves)
    {
        moves = newMoves;
        playerMoves.GetComponent<Text >().text = "Moves :     " + moves;
    }

    // Bien modifier pour l'UI
    public void SetLife(int newLife)
    {
        life = newLife;
        playerLife.GetComponent<Text >().text = "Life : " + life;
    }
    public void SetGolds(int newGolds)
    {
        golds = newGolds;
        playerGolds.GetComponent<Text >().text = "Gold : " + golds;
    }
    public void SetObjects(List<Object> newObjects)
    {
        objects = newObjects;
    }
    public void SetScore(int newScore)
    {
        score = newScore;
        playerScore.GetComponent<Text >().text = "Score : " + score;
    }
    public void SetClanks(int newClanks)
    {
        clanks = newClanks;
        playerClanks.GetComponent<Text >().text = "Clanks : " +  clanks;
    }
    public void SetAttacks(int newAttacks)
    {
        attacks = newAttacks;
        playerAttacks.GetComponent<Text >().text = "Attacks :  " +  attacks;
    }
    public void SetDragon(bool newDragon)
    {
        dragon = newDragon;
    }
    public void SetInMarket(bool value)
    {
        inMarket = value;
    }
    public void AddObjects(string name,int value)
    {
        objects.Add(new Object(name,value));
    }
    public void SetCells(GameObject[] newCells)
    {
        
        int i = 0;
        foreach(GameObject cell in newCells)
        {
            cells[i] = cell;
            
            i++;
        }
    }


    // Lors des changements de main
    public void SetTakenObjects(List<int> newTakenObjects)
    { 
        takenObjects = newTakenObjects;
        Debug.Log("test3");
         GameObject[] listCells = GameObject.FindGameObjectsWithTag("Cell");
         
        // On supprime les key on met un
        foreach(GameObject cell in listCells)
        {
            Debug.Log("test2");
            foreach(int id in takenObjects)
            {
                
                 Debug.Log("test: " +  cell.GetComponent<Cell>().id);
                // Si il a l'id taken object on supprime l'object
                        if(cell.GetComponent<Cell>().id == id)
                        {
                            cell.GetComponent<Cell>().cellObject.SetActive(false);
                            cell.GetComponent<Cell>().SetObjectsType("None");
                        }
               
            }
        }

    }
   
}
