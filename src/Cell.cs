/*
 * Stores one board cell's data: move and attack costs, its kind, the object lying on it and its
 * artefact value. ClickOnMe reads these when the player enters the cell and clears the object once
 * it is collected. The setters map text names onto the two enums.
 */
using UnityEngine;

public class Cell : MonoBehaviour
{
    public int id;
    /// <summary>
    /// Moves taken from the player on entry; attackCost is paid in attacks, with any shortfall paid
    /// in life.
    /// </summary>
    public int moveCost = 1;
    public int attackCost;
    public enum TypesOfCell
    {
        Room, Cave, Market
    }
    public TypesOfCell cellType;
    public enum ObjectsType
    {
        None, Heart, Gold, Artefact
    }
    public ObjectsType objectsType;
    public GameObject cellObject;
    public int artefactScore;

    /// <summary>
    /// Serializable so the Lines entries show and save in the Inspector.
    /// </summary>
    [System.Serializable]
    public class Line
    {
        public int id;
        public int monsters;
        public int key;
        public int moves = 1;
    }
    public Line[] Lines = new Line[] { };

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public int GetId()
    {
        return id;
    }

    public Line[] GetLines()
    {
        return Lines;
    }

    /// <summary>
    /// Hides object.GetType for references typed as Cell, so ClickOnMe's GetType().ToString() gives
    /// an enum name such as Cave.
    /// </summary>
    public TypesOfCell GetType()
    {
        return cellType;
    }

    public ObjectsType GetObjectsType()
    {
        return objectsType;
    }

    public int GetMoveCost()
    {
        return moveCost;
    }

    public int GetAttackCost()
    {
        return attackCost;
    }

    /// <summary>
    /// Any text other than Cave or Market, null included, gives Room.
    /// </summary>
    public void SetCellType(string newType)
    {
        if (newType == "Room")
        {
            cellType = TypesOfCell.Room;
        }
        else if (newType == "Cave")
        {
            cellType = TypesOfCell.Cave;
        }
        else if (newType == "Market")
        {
            cellType = TypesOfCell.Market;
        }
        else
        {
            cellType = TypesOfCell.Room;
        }
    }

    /// <summary>
    /// Unrecognised text, including None, clears the cell's object.
    /// </summary>
    public void SetObjectsType(string newType)
    {
        if (newType == "Heart")
        {
            objectsType = ObjectsType.Heart;
        }
        else if (newType == "Gold")
        {
            objectsType = ObjectsType.Gold;
        }
        else if (newType == "Artefact")
        {
            objectsType = ObjectsType.Artefact;
        }
        else
        {
            objectsType = ObjectsType.None;
        }
    }

    public void SetMoveCost(int newMoveCost)
    {
        moveCost = newMoveCost;
    }

    public void SetAttackCost(int newAttackCost)
    {
        attackCost = newAttackCost;
    }
}
