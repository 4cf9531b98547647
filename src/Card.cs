/*
 * A plain serializable card record that JsonUtility fills from the card file; ImageCard copies
 * these fields onto each card object in the scene.
 */
using UnityEngine;

[System.Serializable]
public class Card
{
    public int id;
    public string name;
    public string image;
    public string type;
    public int actionCost;
    public int clankCost;
    public int attackCost;
    public int draw;
    public int clank;
    public int action;
    public int move;
    public int attack;
    public bool dragon;
    public int gold;
    public int score;
    public int life;
    public string description;
}
