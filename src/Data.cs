/*
 * Collects game flags, player counters, hand, deck, carried objects, current cell and the ids of
 * collected board cells in one serializable record for saving between scenes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Data //Info a sauvegarder pour le joueur, object, cards, deck 
{
    //GameState
    public bool startGame;
    public bool inMarket;

    //Player
    public Cards hand;
    public Cards deck;
    public int life;
    public int moves;
    public int attacks;
    public int clanks;
    public int golds;
    public int score;
    public List<Object> objects;
    public int currentCellId;

    //Board 01
    public List<int> takenObjects;
}
