/*
 * Reads the card list from the card file and builds the player's starting deck, the shop deck and
 * two single cards from it, re-reading the file on every call.
 */
using System.IO;
using UnityEngine;

public class JSONReader : MonoBehaviour
{
    private Cards GetJson()
    {
        // The card file lies in the streaming assets, which a build keeps beside the game.
        return JsonUtility.FromJson<Cards>(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "Database/clank.json")));
    }

    /// <summary>
    /// Starting deck: one card of id 1, six of id 2, two of id 3 and one of id 4, ten in all;
    /// copies share one Card object.
    /// </summary>
    public Cards BuildPlayerDeck()
    {
        Cards cards = GetJson();
        Cards deck = new Cards();
        foreach (Card card in cards.cards)
        {
            if (card.id == 1)
            {
                deck.cards.Add(card);
            }
            else if (card.id == 2)
            {
                for (int i = 0; i < 6; i++)
                {
                    deck.cards.Add(card);
                }
            }
            else if (card.id == 3)
            {
                for (int i = 0; i < 2; i++)
                {
                    deck.cards.Add(card);
                }
            }
            else if (card.id == 4)
            {
                deck.cards.Add(card);
            }
        }
        return deck;
    }

    public Cards BuildDeck()
    {
        Cards cards = GetJson();
        Cards deck = new Cards();
        foreach (Card card in cards.cards)
        {
            // The shop deck gets every card except ids 1 to 5.
            if (card.id != 1 && card.id != 2 && card.id != 3 && card.id != 4 && card.id != 5)
            {
                deck.cards.Add(card);
            }
        }
        return deck;
    }

    public Card GetExploreCard()
    {
        Cards cards = GetJson();
        foreach (Card card in cards.cards)
        {
            if (card.id == 11)
            {
                return card;
            }
        }
        // Returns null when no card has that id.
        return null;
    }

    public Card GetMercenaryCard()
    {
        Cards cards = GetJson();
        foreach (Card card in cards.cards)
        {
            if (card.id == 10)
            {
                return card;
            }
        }
        return null;
    }
}
