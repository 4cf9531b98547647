/*
 * Runs the shop. On Start it loads the shop deck and two special cards through the JSONReader on
 * the same object, then deals six random cards into a grid of shop card objects. ShuffleDeck
 * reorders the deck in place, and BuyCard uses it to pick refill cards.
 */
using UnityEngine;

public class Deck : MonoBehaviour
{
    public Cards deck = new Cards();
    public Card explore = new Card();
    public Card mercenary = new Card();
    /// <summary>
    /// Every card shown in the shop is appended here.
    /// </summary>
    public Cards cardShop = new Cards();
    public GameObject cardPrefab;

    // Start is called before the first frame update
    void Start()
    {
        deck = gameObject.GetComponent<JSONReader>().BuildDeck();
        explore = gameObject.GetComponent<JSONReader>().GetExploreCard();
        mercenary = gameObject.GetComponent<JSONReader>().GetMercenaryCard();
        DrawCards();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DrawBasicCards()
    {

    }

    public void DrawCards()
    {
        ShuffleDeck();
        int column = 0;
        float pos = 3.0f;
        // Needs at least six deck cards; a dragon among them raises the player's dragon flag.
        for (int i = 0; i < 6; i++)
        {
            if (deck.cards[i].dragon == true)
            {
                GameObject.FindGameObjectsWithTag("Player")[0].GetComponent<Player>().SetDragon(true);
            }
            cardShop.cards.Add(deck.cards[i]);
            cardPrefab.GetComponent<ImageCard>().SetImage(deck.cards[i].image);
            // Starts a new row at cards 2 and 4: x is 5.4 or 7.9 and y steps through 3, 1 and -1,
            // giving three rows of two.
            if(i == 2 || i == 4)
            {
                column = 0;
                pos -= 2.0f;
            }
            // A z of -1.5 matches the resting depth ImageCard returns to on mouse exit.
            GameObject card = Instantiate(cardPrefab, new Vector3(5.4f + (2.5f * column), pos, -1.5f), Quaternion.identity);
            card.GetComponent<ImageCard>().owner = "shop";
            card.GetComponent<ImageCard>().id = deck.cards[i].id;
            card.GetComponent<ImageCard>().name = deck.cards[i].name;
            card.GetComponent<ImageCard>().image = deck.cards[i].image;
            card.GetComponent<ImageCard>().type = deck.cards[i].type;
            card.GetComponent<ImageCard>().actionCost = deck.cards[i].actionCost;
            card.GetComponent<ImageCard>().clankCost = deck.cards[i].clankCost;
            card.GetComponent<ImageCard>().attackCost = deck.cards[i].attackCost;
            card.GetComponent<ImageCard>().draw = deck.cards[i].draw;
            card.GetComponent<ImageCard>().action = deck.cards[i].action;
            card.GetComponent<ImageCard>().move = deck.cards[i].move;
            card.GetComponent<ImageCard>().attack = deck.cards[i].attack;
            card.GetComponent<ImageCard>().dragon = deck.cards[i].dragon;
            card.GetComponent<ImageCard>().gold = deck.cards[i].gold;
            card.GetComponent<ImageCard>().score = deck.cards[i].score;
            card.GetComponent<ImageCard>().life = deck.cards[i].life;
            card.GetComponent<ImageCard>().description = deck.cards[i].description;
            card.transform.localScale = new Vector2(0.1f, 0.1f);
            card.AddComponent<BuyCard>();
            column++;
        }
    }

    /// <summary>
    /// Fisher-Yates shuffle: Random.Range with integers excludes its maximum, so slot i swaps with
    /// itself or a later slot, and each order is equally likely.
    /// </summary>
    public void ShuffleDeck()
    {
        for (int i = 0; i < deck.cards.Count; i++)
        {
            Card temp = deck.cards[i];
            int randomIndex = Random.Range(i, deck.cards.Count);
            deck.cards[i] = deck.cards[randomIndex];
            deck.cards[randomIndex] = temp;
        }
    }

    public Cards GetDeck()
    {
        return deck;
    }
}
