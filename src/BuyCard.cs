/*
 * Handles a click on a shop card. A normal card is bought with actions and copied into the
 * player's deck, while a monster is defeated with attacks and pays out its rewards. Either way the
 * shop deck is reshuffled, its new top card refills the same slot as a fresh clickable card
 * object, and the clicked object is destroyed. A dragon symbol on the refill card raises the
 * player's dragon flag, which EndTurn uses to start a dragon attack.
 */
using UnityEngine;

public class BuyCard : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Unity calls this when the mouse is pressed over this object's collider; objects tagged
    /// Player and Deck must exist, or the [0] indexing throws.
    /// </summary>
    void OnMouseDown()
    {
        GameObject player = GameObject.FindGameObjectsWithTag("Player")[0];
        GameObject shop = GameObject.FindGameObjectsWithTag("Deck")[0];
        // This is the Deck component's own Cards object, so the ShuffleDeck calls below reorder
        // this same list and deck.cards[0] is the fresh random top card.
        Cards deck = shop.GetComponent<Deck>().GetDeck();
        if (gameObject.GetComponent<ImageCard>().type == "normal")
        {
            // Buying needs enough actions: with 4 actions and an actionCost of 2 the player ends
            // with 2 and gains the card's clankCost in clanks; with an actionCost of 5 the click
            // does nothing.
            if (gameObject.GetComponent<ImageCard>().actionCost <= player.GetComponent<Player>().GetActions())
            {
                player.GetComponent<Player>().actions -= gameObject.GetComponent<ImageCard>().actionCost;
                player.GetComponent<Player>().clanks += gameObject.GetComponent<ImageCard>().clankCost;

                player.GetComponent<Player>().playerActions.GetComponent<UnityEngine.UI.Text>().text = "Actions :   " + player.GetComponent<Player>().actions.ToString();
                player.GetComponent<Player>().playerClanks.GetComponent<UnityEngine.UI.Text>().text = "Clanks : " + player.GetComponent<Player>().clanks.ToString();

                // Adds every deck card sharing the clicked card's id to the player's deck.
                foreach (Card c in deck.cards)
                {
                    if (c.id == gameObject.GetComponent<ImageCard>().GetId())
                    {
                        player.GetComponent<Player>().AddCardToDeck(c);
                    }
                }
                // Shuffling before reading index 0 picks the refill card at random; the deck must
                // hold at least one card.
                shop.GetComponent<Deck>().ShuffleDeck();
                if (deck.cards[0].dragon == true)
                {
                    player.GetComponent<Player>().SetDragon(true);
                }
                shop.GetComponent<Deck>().cardShop.cards.Add(deck.cards[0]);
                // The sprite is set on the prefab before instantiating, so the clone starts with
                // the refill card's image.
                shop.GetComponent<Deck>().cardPrefab.GetComponent<ImageCard>().SetImage(deck.cards[0].image);
                // The refill appears at the clicked card's position and takes over its shop slot.
                GameObject card = Instantiate(shop.GetComponent<Deck>().cardPrefab, transform.position, Quaternion.identity);
                // Card data is copied field by field onto the new object; owner set to shop keeps
                // EndTurn from destroying it.
                card.GetComponent<ImageCard>().owner = "shop";
                card.GetComponent<ImageCard>().id = deck.cards[0].id;
                card.GetComponent<ImageCard>().name = deck.cards[0].name;
                card.GetComponent<ImageCard>().image = deck.cards[0].image;
                card.GetComponent<ImageCard>().type = deck.cards[0].type;
                card.GetComponent<ImageCard>().actionCost = deck.cards[0].actionCost;
                card.GetComponent<ImageCard>().clankCost = deck.cards[0].clankCost;
                card.GetComponent<ImageCard>().attackCost = deck.cards[0].attackCost;
                card.GetComponent<ImageCard>().draw = deck.cards[0].draw;
                card.GetComponent<ImageCard>().action = deck.cards[0].action;
                card.GetComponent<ImageCard>().move = deck.cards[0].move;
                card.GetComponent<ImageCard>().attack = deck.cards[0].attack;
                card.GetComponent<ImageCard>().dragon = deck.cards[0].dragon;
                card.GetComponent<ImageCard>().gold = deck.cards[0].gold;
                card.GetComponent<ImageCard>().score = deck.cards[0].score;
                card.GetComponent<ImageCard>().life = deck.cards[0].life;
                card.GetComponent<ImageCard>().description = deck.cards[0].description;
                // This is the same 0.1 scale DrawCards gives shop cards, and ImageCard caches it
                // as the resting size.
                card.transform.localScale = new Vector2(0.1f, 0.1f);
                // Without this component the refill card could not be bought or fought in turn.
                card.AddComponent<BuyCard>();
                // Destroy takes effect at the end of the frame, so removing the clicked card last
                // leaves the steps above unaffected.
                Destroy(gameObject);
            }
        }
        else if (gameObject.GetComponent<ImageCard>().type == "monster")
        {
            // A monster is beaten when its attackCost fits the player's attacks: with 3 attacks,
            // attackCost 2 and gold 1, attacks drop to 1 and golds rise by 1, and the monster is
            // not added to the player's deck.
            if (gameObject.GetComponent<ImageCard>().attackCost <= player.GetComponent<Player>().GetAttacks())
            {
                player.GetComponent<Player>().attacks -= gameObject.GetComponent<ImageCard>().attackCost;
                player.GetComponent<Player>().clanks += gameObject.GetComponent<ImageCard>().clankCost;
                player.GetComponent<Player>().actions += gameObject.GetComponent<ImageCard>().action;
                player.GetComponent<Player>().moves += gameObject.GetComponent<ImageCard>().move;
                player.GetComponent<Player>().golds += gameObject.GetComponent<ImageCard>().gold;
                player.GetComponent<Player>().score += gameObject.GetComponent<ImageCard>().score;

                player.GetComponent<Player>().playerAttacks.GetComponent<UnityEngine.UI.Text>().text = "Attacks :  " + player.GetComponent<Player>().attacks.ToString();
                player.GetComponent<Player>().playerClanks.GetComponent<UnityEngine.UI.Text>().text = "Clanks : " + player.GetComponent<Player>().clanks.ToString();
                player.GetComponent<Player>().playerActions.GetComponent<UnityEngine.UI.Text>().text = "Actions :   " + player.GetComponent<Player>().actions.ToString();
                player.GetComponent<Player>().playerMoves.GetComponent<UnityEngine.UI.Text>().text = "Moves :     " + player.GetComponent<Player>().moves.ToString();
                player.GetComponent<Player>().playerGolds.GetComponent<UnityEngine.UI.Text>().text = "Gold : " + player.GetComponent<Player>().golds.ToString();
                player.GetComponent<Player>().playerScore.GetComponent<UnityEngine.UI.Text>().text = "Score : " + player.GetComponent<Player>().score.ToString();

                // The refill below repeats the normal-card branch step for step.
                shop.GetComponent<Deck>().ShuffleDeck();
                if(deck.cards[0].dragon == true)
                {
                    player.GetComponent<Player>().SetDragon(true);
                }
                shop.GetComponent<Deck>().cardShop.cards.Add(deck.cards[0]);
                shop.GetComponent<Deck>().cardPrefab.GetComponent<ImageCard>().SetImage(deck.cards[0].image);
                GameObject card = Instantiate(shop.GetComponent<Deck>().cardPrefab, transform.position, Quaternion.identity);
                card.GetComponent<ImageCard>().owner = "shop";
                card.GetComponent<ImageCard>().id = deck.cards[0].id;
                card.GetComponent<ImageCard>().name = deck.cards[0].name;
                card.GetComponent<ImageCard>().image = deck.cards[0].image;
                card.GetComponent<ImageCard>().type = deck.cards[0].type;
                card.GetComponent<ImageCard>().actionCost = deck.cards[0].actionCost;
                card.GetComponent<ImageCard>().clankCost = deck.cards[0].clankCost;
                card.GetComponent<ImageCard>().attackCost = deck.cards[0].attackCost;
                card.GetComponent<ImageCard>().draw = deck.cards[0].draw;
                card.GetComponent<ImageCard>().action = deck.cards[0].action;
                card.GetComponent<ImageCard>().move = deck.cards[0].move;
                card.GetComponent<ImageCard>().attack = deck.cards[0].attack;
                card.GetComponent<ImageCard>().dragon = deck.cards[0].dragon;
                card.GetComponent<ImageCard>().gold = deck.cards[0].gold;
                card.GetComponent<ImageCard>().score = deck.cards[0].score;
                card.GetComponent<ImageCard>().life = deck.cards[0].life;
                card.GetComponent<ImageCard>().description = deck.cards[0].description;
                card.transform.localScale = new Vector2(0.1f, 0.1f);
                card.AddComponent<BuyCard>();
                Destroy(gameObject);
            }
        }
    }
}
