/*
 * Wraps the card list in an object, the root JsonUtility needs.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Cards
{
    public List<Card> cards = new List<Card>();
}
