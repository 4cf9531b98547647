/*
 * Holds the dragon's and the player's clank counts and draws three of them at random for a dragon
 * attack.
 */
using System.Collections.Generic;
using UnityEngine;

public class Dragon : MonoBehaviour
{
    public int dragonClanks = 20;
    public int playerClanks;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public int GetPlayerClanks()
    {
        return playerClanks;
    }

    public int GetDragonClanks()
    {
        return dragonClanks;
    }

    public void SetPlayerClanks(int newClanks)
    {
        playerClanks = newClanks;
    }
    public void SetDragonClanks(int newClanks)
    {
        dragonClanks = newClanks;
    }

    /// <summary>
    /// Fills a bag with one dragon entry per dragon clank and one player entry per player clank,
    /// shuffles it and returns the first three; with 20 and 4, each draw is a player entry with
    /// chance 4 in 24. The bag must hold at least three entries.
    /// </summary>
    public List<string> DragonAttack()
    {
        List<string> bag = new List<string>();
        for (int i = 0; i < dragonClanks; i++)
        {
            bag.Add("dragon");
        }
        for (int i = 0; i < playerClanks; i++)
        {
            bag.Add("player");
        }
        for (int i = 0; i < bag.Count; i++)
        {
            string temp = bag[i];
            int randomIndex = Random.Range(i, bag.Count);
            bag[i] = bag[randomIndex];
            bag[randomIndex] = temp;
        }
        var slice = new List<string>();
        for(int i = 0; i < 3; i++)
        {
            slice.Add(bag[i]);
        }
        return slice;
    }
}
