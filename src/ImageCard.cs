/*
 * Mirrors a card's data on its scene object and animates it: hovering eases the card to a larger
 * scale and a nearer depth, and leaving eases it back.
 */
using UnityEngine;

public class ImageCard : MonoBehaviour
{
    /// <summary>
    /// Defaults to player; Deck and BuyCard set shop, and EndTurn destroys only player-owned cards.
    /// </summary>
    public string owner = "player";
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
    private Vector2 cachedScale;
    private Vector2 newScale;
    private Vector3 newPosition;

    // Start is called before the first frame update
    void Start()
    {
        // The scale at Start, after the creator has set 0.1, is the resting size OnMouseExit
        // restores.
        cachedScale = transform.localScale;
        newScale = transform.localScale;
        newPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Moving a 3*deltaTime fraction of the remaining gap each frame gives an easing that slows
        // near the target.
        transform.localScale = Vector2.Lerp(transform.localScale, newScale, 3f * Time.deltaTime);
        transform.position = Vector3.Lerp(transform.position, newPosition, 3f * Time.deltaTime);
    }

    void OnMouseOver()
    {
        newScale = new Vector2(0.3f, 0.3f);
        newPosition = new Vector3(transform.position.x, transform.position.y, -2.0f);
    }

    void OnMouseExit()
    {
        newScale = cachedScale;
        newPosition = new Vector3(transform.position.x, transform.position.y, -1.5f);
    }

    public int GetId()
    {
        return id;
    }

    public void SetPosition(float x, float y, float z)
    {
        transform.position = new Vector3(x, y, z);
    }

    public void SetImage(string imageName)
    {
        // Resources.Load takes paths without an extension, so .png is stripped before looking
        // under Resources/Cards.
        gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Cards/" + imageName.Replace(".png", ""));
    }
}
