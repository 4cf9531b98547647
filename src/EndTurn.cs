/*
 * Ends the turn: empties the hand, zeroes moves, attacks and actions, resolves a pending dragon
 * attack, removes the player's card objects and draws a new hand.
 */
using UnityEngine;

public class EndTurn : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void EndTask()
    {
        GameObject dragon = GameObject.FindGameObjectsWithTag("Dragon")[0];
        GameObject player = GameObject.FindGameObjectsWithTag("Player")[0];
        player.GetComponent<Player>().hand = new Cards();
        player.GetComponent<Player>().SetMoves(0);
        player.GetComponent<Player>().SetAttacks(0);
        player.GetComponent<Player>().SetActions(0);
        // This runs only when the flag is set: the player's clanks move into the dragon's bag, and
        // each player entry among the three drawn costs one life, so two hits mean two life lost.
        if(player.GetComponent<Player>().GetDragon() == true)
        {
            player.GetComponent<Player>().SetDragon(false);
            dragon.GetComponent<Dragon>().SetPlayerClanks(dragon.GetComponent<Dragon>().GetPlayerClanks() + player.GetComponent<Player>().GetClanks());
            player.GetComponent<Player>().SetClanks(0);
            var tirs = dragon.GetComponent<Dragon>().DragonAttack();
            for(int i = 0; i < tirs.Count; i++)
            {
                if(tirs[i] == "player")
                {
                    player.GetComponent<Player>().SetLife(player.GetComponent<Player>().GetLife() - 1);
                }
            }
        }
        var cards = GameObject.FindGameObjectsWithTag("Card");
        for (int i = 0; i < cards.Length; i++)
        {
            // Shop cards carry owner shop, so only player cards are removed.
            if (cards[i].GetComponent<ImageCard>().owner == "player")
            {
                Destroy(cards[i]);
            }
        }
        player.GetComponent<Player>().DrawCards();
    }
}
