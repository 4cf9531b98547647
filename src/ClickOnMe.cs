/*
 * Moves the player onto the clicked cell and applies everything entering it costs or gives: moves,
 * attacks or life, pickups, the market button and the exit win check. Afterwards every cell is
 * dimmed and made unclickable, the entered cell is tinted green, and Player.Move is called.
 * EndGame saves the player state before loading the end scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ClickOnMe : MonoBehaviour
{
    public GameObject buttonMarket;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseDown()
    {
        GameObject player = GameObject.FindGameObjectsWithTag("Player")[0];
        
        player.GetComponent<Player>().SetCurrentCell(gameObject);
        FindObjectOfType<AudioManager>().Play("footstep");
        player.transform.position = transform.position;
        player.GetComponent<Player>().SetMoves(player.GetComponent<Player>().GetMoves() - gameObject.GetComponent<Cell>().GetMoveCost());

        // Attacks that cover the cell's cost are spent; otherwise none are spent and life drops by
        // the shortfall, so with cost 3 and 1 attack the player loses 2 life and keeps the attack.
        if (player.GetComponent<Player>().GetAttacks() >= gameObject.GetComponent<Cell>().GetAttackCost())
        {
            player.GetComponent<Player>().SetAttacks(player.GetComponent<Player>().GetAttacks() - gameObject.GetComponent<Cell>().GetAttackCost());
        }
        else
        {
            int malusAttack = gameObject.GetComponent<Cell>().GetAttackCost() - player.GetComponent<Player>().GetAttacks();
            player.GetComponent<Player>().SetLife(player.GetComponent<Player>().GetLife() - malusAttack);
        }

        // Reaching cell 1 while carrying an object named artefact ends the game.
        if (gameObject.GetComponent<Cell>().id == 1)
        {
            foreach (Object o in player.GetComponent<Player>().objects)
            {
                if (o.name == "artefact")
                {
                    EndGame();
                }
            }
        }

        // A cave uses up all remaining moves, and this is applied after the move cost above.
        if (gameObject.GetComponent<Cell>().GetType().ToString() == "Cave")
        {
            player.GetComponent<Player>().SetMoves(0);
        }

        if (gameObject.GetComponent<Cell>().GetObjectsType().ToString() == "Heart")
        {
            player.GetComponent<Player>().life++;
            // Resetting the type to None and hiding the object stops a second pickup; the cell id
            // goes into takenObjects, the list Data keeps per board.
            gameObject.GetComponent<Cell>().SetObjectsType("None");
            gameObject.GetComponent<Cell>().cellObject.SetActive(false);
            player.GetComponent<Player>().playerLife.GetComponent<UnityEngine.UI.Text>().text = "Life : " + player.GetComponent<Player>().life.ToString();
            player.GetComponent<Player>().takenObjects.Add(gameObject.GetComponent<Cell>().id);
        }

        if (gameObject.GetComponent<Cell>().GetObjectsType().ToString() == "Gold")
        {
            player.GetComponent<Player>().golds++;
            gameObject.GetComponent<Cell>().SetObjectsType("None");
            gameObject.GetComponent<Cell>().cellObject.SetActive(false);
            player.GetComponent<Player>().playerGolds.GetComponent<UnityEngine.UI.Text>().text = "Gold : " + player.GetComponent<Player>().golds.ToString();
            player.GetComponent<Player>().takenObjects.Add(gameObject.GetComponent<Cell>().id);
        }

        if (gameObject.GetComponent<Cell>().GetObjectsType().ToString() == "Artefact")
        {
            // The artefact's value is added to the score now and is also stored with the carried
            // objects, which the exit check looks for.
            player.GetComponent<Player>().score += gameObject.GetComponent<Cell>().artefactScore;
            player.GetComponent<Player>().AddObjects("artefact", gameObject.GetComponent<Cell>().artefactScore);
            gameObject.GetComponent<Cell>().SetObjectsType("None");
            gameObject.GetComponent<Cell>().cellObject.SetActive(false);
            player.GetComponent<Player>().playerScore.GetComponent<UnityEngine.UI.Text>().text = "Score : " + player.GetComponent<Player>().score.ToString();
            player.GetComponent<Player>().takenObjects.Add(gameObject.GetComponent<Cell>().id);
        }

        // The market button is visible only while the player stands on a market cell.
        if (gameObject.GetComponent<Cell>().GetType().ToString() == "Market")
        {
            buttonMarket.SetActive(true);
            player.GetComponent<Player>().SetInMarket(true);
        }
        else
        {
            buttonMarket.SetActive(false);
        }

        // Every cell tagged Cell is dimmed to half transparency and its collider disabled, so no
        // cell takes clicks; Move runs only after this reset.
        GameObject[] cells = GameObject.FindGameObjectsWithTag("Cell");
        for (int i = 0; i < cells.Length; i++)
        {
            cells[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
            cells[i].GetComponent<CircleCollider2D>().enabled = false;
        }
        gameObject.GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f, 0.5f);
        player.GetComponent<Player>().Move();
    }

    public void EndGame()
    {
        GameObject player = GameObject.FindGameObjectsWithTag("Player")[0];
        // Saving comes before the scene load, which replaces the board scene.
        player.GetComponent<PlayerState>().SavePlayer();
        SceneManager.LoadScene("EndGame", LoadSceneMode.Single);
    }
}
