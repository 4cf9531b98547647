/*
 * Plays the engine's part for the scripts in src/: builds each scene when SceneManager.sceneLoaded
 * says so, setting the fields a scene file would, turns each command into the click, key, button or
 * slider it stands for, runs frames until nothing is pending and draws the screen as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Game keeps no state of its own: each call looks its objects up again by type or tag, so it
/// follows whatever the active scene holds after a load.
/// </summary>
public class Game
{
    public Game()
    {
        // Reset clears the objects and the sceneLoaded handlers of any earlier Game. Clearing
        // GlobalControl.Instance lets the new menu's GlobalControl claim the instance in Awake
        // instead of destroying itself.
        Engine.Reset();
        GlobalControl.Instance = null;
        // Build must be subscribed before LoadScene, which only records the scene. The first step
        // loads it at its end and calls Build, and Run's loop then steps again to send Awake and
        // Start to what Build made.
        SceneManager.sceneLoaded += Build;
        SceneManager.LoadScene("MainMenu");
        Run(KeyCode.None, 1);
    }

    /// <summary>
    /// Carries out one command, when what it clicks shows, and returns the screen.
    /// </summary>
    public string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "look";
        // value stays -1 only when no second word is given. float.TryParse writes 0 when the word
        // is not a number, so "cell x" asks for cell 0. An empty line has no words and falls back
        // to look.
        float value = -1f;
        if (words.Length > 1)
        {
            float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
        KeyCode key = KeyCode.None;
        string scene = SceneManager.GetActiveScene().name;
        // Find gives null for a script the active scene lacks, and the guards below use that to
        // decide which buttons exist. On Board_01 the player, pause and market are assumed
        // present, because Build makes them there.
        MainScreen title = Find<MainScreen>();
        AudioManager audio = Find<AudioManager>();
        Player player = Find<Player>();
        Pause pause = Find<Pause>();
        Market market = Find<Market>();
        // Only the buttons the current screen would show go into the table, so a word for a hidden
        // one falls through to the message below. The lambdas capture value and key as variables,
        // so when the P button writes to key, Run sees the new value.
        Dictionary<string, Action> buttons = new Dictionary<string, Action>();
        if (title != null)
        {
            buttons["play"] = title.Play;
            buttons["load"] = title.Load;
            buttons["intro"] = title.Introduction;
            buttons["quit"] = title.Quit;
        }
        // The volume sliders exist on the title screen and on the pause settings panel; with no
        // number given they receive -1.
        if (title != null || (pause != null && pause.settings.activeSelf))
        {
            buttons["theme"] = () => audio.setThemeVolume(value);
            buttons["effects"] = () => audio.setInteractionVolume(value);
        }
        if (scene == "Board_01")
        {
            // Only a lit cell, one whose collider is enabled, can be clicked. value is cast down,
            // so "cell 3.9" asks for cell 3, and Array.Find gives null when no cell matches.
            GameObject cell = Array.Find(GameObject.FindGameObjectsWithTag("Cell"), c => c.GetComponent<Cell>().id == (int)value && c.GetComponent<CircleCollider2D>().enabled);
            if (cell != null)
            {
                buttons["cell"] = () => cell.SendMessage("OnMouseDown");
            }
            GameObject[] cards = Cards();
            // Cards are numbered from 1 in the order Cards gives. "card 2.7" passes the range
            // test, and (int)2.7 - 1 picks index 1, the second card.
            if (value >= 1 && value <= cards.Length)
            {
                GameObject card = cards[(int)value - 1];
                buttons["card"] = () => card.SendMessage("OnMouseDown");
                buttons["hover"] = () => card.SendMessage("OnMouseOver");
                buttons["leave"] = () => card.SendMessage("OnMouseExit");
            }
            // EndTask is bound now, to the EndTurn found at this moment.
            buttons["end"] = Find<EndTurn>().EndTask;
            if (player.buttonMarket.activeSelf)
            {
                buttons["market"] = market.goToMarket;
            }
            // P calls nothing directly: it sets the key that Run holds down during the first
            // frame, for scripts that read Input.GetKeyDown.
            buttons["P"] = () => key = KeyCode.P;
            if (pause.pause.activeSelf)
            {
                buttons["settings"] = pause.settingsPause;
                buttons["save"] = pause.Save;
                buttons["menu"] = pause.GoMenu;
                // On the board there is no title, so this quit is the only one in the table.
                buttons["quit"] = pause.Quit;
                buttons["resume"] = pause.backInGame;
            }
            if (pause.settings.activeSelf)
            {
                buttons["back"] = pause.backInPause;
            }
        }
        if (scene == "Market")
        {
            buttons["crown"] = market.addCrown;
            buttons["bag"] = market.addBag;
            buttons["key"] = market.addKey;
            buttons["board"] = market.returnToBoard;
        }
        Action button;
        // A word not in the table changes nothing but still steps a frame; look does the same
        // without printing the message.
        if (buttons.TryGetValue(verb, out button))
        {
            button();
        }
        else if (verb != "look")
        {
            Console.WriteLine("Nothing here takes \"" + line.Trim() + "\".");
        }
        // The pointer stays on or off the card while the easing plays.
        Run(key, verb == "hover" || verb == "leave" ? 60 : 1);
        return Screen();
    }

    /// <summary>
    /// Redraws the active scene from the live objects, so it can be called at any time; Program
    /// calls it once before the first command.
    /// </summary>
    public string Screen()
    {
        StringBuilder screen = new StringBuilder();
        string scene = SceneManager.GetActiveScene().name;
        screen.AppendLine("== " + scene + " ==");
        if (scene == "EndGame")
        {
            // Only EndGame shows the score kept in GlobalControl, so this relies on
            // GlobalControl.Instance surviving from the menu.
            screen.AppendLine("Final score: " + GlobalControl.Instance.LocalCopyOfData.score);
        }
        Player player = Find<Player>();
        // Scenes without a Player, such as MainMenu, show only their name.
        if (player == null)
        {
            return screen.ToString();
        }
        GameObject[] counters = { player.playerLife, player.playerMoves, player.playerAttacks, player.playerActions, player.playerClanks, player.playerGolds, player.playerScore };
        // Each counter's text already holds its label, as Counter sets it, for example "Life : 0".
        screen.AppendLine(string.Join(" | ", counters.Select(c => c.GetComponent<Text>().text)));
        screen.AppendLine("On cell " + player.currentCellId + ", carrying: " + string.Join(", ", player.objects.Select(o => o.name)));
        Pause pause = Find<Pause>();
        // The Market scene builds no Pause, so the panel states are left out there.
        screen.AppendLine("Market button " + Shows(player.buttonMarket) + (pause == null ? "" : ", pause panel " + Shows(pause.pause) + ", settings panel " + Shows(pause.settings)));
        // The market screen stops after the three item images. Their colours are printed because
        // colour is the only state an Image has here.
        if (scene == "Market")
        {
            Market market = Find<Market>();
            foreach (GameObject item in new[] { market.crown, market.bag, market.key })
            {
                Color c = item.GetComponent<Image>().color;
                screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}: colour ({1}, {2}, {3}, {4})", item.name, c.r, c.g, c.b, c.a));
            }
            return screen.ToString();
        }
        List<string> lit = new List<string>();
        List<string> lying = new List<string>();
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("Cell"))
        {
            Cell cell = go.GetComponent<Cell>();
            // A cell counts as lit when its collider is enabled, the same test Command uses for
            // "cell".
            if (go.GetComponent<CircleCollider2D>().enabled)
            {
                lit.Add("cell " + cell.id + " (moves " + cell.moveCost + ", attacks " + cell.attackCost + ")");
            }
            // An object counts as lying on a cell while its GameObject is active; MakeCell gives a
            // cellObject only to cells that hold something.
            if (cell.cellObject != null && cell.cellObject.activeSelf)
            {
                lying.Add(cell.cellObject.name + " on cell " + cell.id);
            }
        }
        screen.AppendLine("Lit: " + string.Join(", ", lit));
        screen.AppendLine("Lying: " + string.Join(", ", lying));
        GameObject[] cards = Cards();
        for (int i = 0; i < cards.Length; i++)
        {
            ImageCard card = cards[i].GetComponent<ImageCard>();
            // Scale and z are printed so that a card's hover easing shows in the text.
            screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "card {0}: {1} {2} ({3}), costs {4} actions, {5} clanks, {6} attacks: {7} scale {8:0.00} z {9:0.00}",
                i + 1, card.owner, card.name, card.type, card.actionCost, card.clankCost, card.attackCost, card.description, card.transform.localScale.x, card.transform.position.z));
        }
        return screen.ToString();
    }

    private static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    private static string Shows(GameObject go)
    {
        return go.activeSelf ? "shown" : "hidden";
    }

    /// <summary>
    /// The cards on screen: the hand, then the shop, each row by row.
    /// </summary>
    public static GameObject[] Cards()
    {
        // OrderBy on a bool puts false first, so cards whose owner is not "shop" come before the
        // shop's. Within each group, higher y comes first and then lower x. For example, hand
        // cards at (5, 1) and (1, 0) are numbered 1 and 2.
        return GameObject.FindGameObjectsWithTag("Card").OrderBy(c => c.GetComponent<ImageCard>().owner == "shop").ThenByDescending(c => c.transform.position.y).ThenBy(c => c.transform.position.x).ToArray();
    }

    /// <summary>
    /// The key is down only in the first step, because Step clears it afterwards. At least frames
    /// steps run, and more while anything is pending, so a scene load and the Awake and Start of
    /// what it builds finish before the screen is drawn. For example, frames 1 with a load runs two
    /// steps.
    /// </summary>
    private static void Run(KeyCode key, int frames)
    {
        Engine.Step(key);
        for (int i = 1; i < frames || Engine.Pending; i++)
        {
            Engine.Step();
        }
    }

    // The scenes, as their scene files would set them up
    ////////////////////////////////////////////////////

    private void Build(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "MainMenu")
        {
            // A GlobalControl is made each time the menu loads. When one survives from before,
            // GlobalControl's Awake has the new one destroy its own object.
            new GameObject("GlobalControl").AddComponent<GlobalControl>();
            AudioManager audio = Audio();
            new GameObject("MainScreen").AddComponent<MainScreen>().audioManager = audio;
        }
        else if (scene.name == "Board_01")
        {
            // No reference to the board's AudioManager is kept, since Command finds it by type.
            Audio();
            // Taken out of the scene, the prefab gets no messages and is not found by the Card
            // tag, so only copies made from it count as cards. The copies take its tag and its 0.1
            // scale.
            GameObject cardPrefab = Engine.Asset(new GameObject("Card"));
            cardPrefab.tag = "Card";
            cardPrefab.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            cardPrefab.AddComponent<ImageCard>();
            cardPrefab.AddComponent<SpriteRenderer>();
            // One hidden Market button is shared by every cell, the player and the market, so
            // showing it from any of them shows it for all.
            GameObject buttonMarket = Hidden("Market button");
            // Cell 1 is the entrance and the exit; the artefact lies on cell 6.
            GameObject[] cells =
            {
                MakeCell(1, Cell.TypesOfCell.Room, Cell.ObjectsType.None, -6f, 2f, buttonMarket, new Cell.Line { id = 2 }, new Cell.Line { id = 3 }),
                MakeCell(2, Cell.TypesOfCell.Room, Cell.ObjectsType.Gold, -4f, 3.5f, buttonMarket, new Cell.Line { id = 1 }, new Cell.Line { id = 4, monsters = 1 }, new Cell.Line { id = 5, moves = 2 }),
                MakeCell(3, Cell.TypesOfCell.Market, Cell.ObjectsType.None, -4f, 0.5f, buttonMarket, new Cell.Line { id = 1 }, new Cell.Line { id = 5 }, new Cell.Line { id = 6, key = 1 }),
                MakeCell(4, Cell.TypesOfCell.Cave, Cell.ObjectsType.Heart, -2f, 4f, buttonMarket, new Cell.Line { id = 2, monsters = 1 }, new Cell.Line { id = 6 }),
                MakeCell(5, Cell.TypesOfCell.Room, Cell.ObjectsType.Gold, -2f, 0f, buttonMarket, new Cell.Line { id = 2, moves = 2 }, new Cell.Line { id = 3 }, new Cell.Line { id = 6, monsters = 2 }),
                MakeCell(6, Cell.TypesOfCell.Room, Cell.ObjectsType.Artefact, 0f, 2f, buttonMarket, new Cell.Line { id = 3, key = 1 }, new Cell.Line { id = 4 }, new Cell.Line { id = 5, monsters = 2 }),
            };
            // The player starts on cells[0], which is cell 1.
            Player player = MakePlayer(cells[0], buttonMarket);
            player.cardPrefab = cardPrefab;
            GameObject shop = new GameObject("Shop") { tag = "Deck" };
            shop.AddComponent<Deck>().cardPrefab = cardPrefab;
            shop.AddComponent<JSONReader>();
            new GameObject("Dragon") { tag = "Dragon" }.AddComponent<Dragon>();
            new GameObject("End turn").AddComponent<EndTurn>();
            MakeMarket(player, buttonMarket);
            // The pause and settings panels start hidden, so Command offers their buttons only
            // once a script shows them.
            Pause pause = new GameObject("Pause").AddComponent<Pause>();
            pause.playerState = player.GetComponent<PlayerState>();
            pause.pause = Hidden("Pause panel");
            pause.settings = Hidden("Settings panel");
        }
        else if (scene.name == "Market")
        {
            Audio();
            // The player's cell here is not tagged Cell, so no board cell is looked for.
            GameObject marketCell = new GameObject("Market cell");
            marketCell.AddComponent<Cell>().cellType = Cell.TypesOfCell.Market;
            GameObject buttonMarket = Hidden("Market button");
            // The market scene gets its own player and button, built afresh; of the board scene,
            // only objects kept by DontDestroyOnLoad remain.
            MakeMarket(MakePlayer(marketCell, buttonMarket), buttonMarket);
        }
    }

    /// <summary>
    /// Each scene gets a fresh AudioManager with three sounds, the theme looping; the volumes here
    /// are starting values.
    /// </summary>
    private static AudioManager Audio()
    {
        AudioManager audio = new GameObject("Audio").AddComponent<AudioManager>();
        audio.sounds = new Sound[]
        {
            new Sound { name = "Theme", type = Sound.Type.Theme, volume = 0.5f, loop = true },
            new Sound { name = "Coin", type = Sound.Type.SoundEffect, volume = 0.8f },
            new Sound { name = "footstep", type = Sound.Type.SoundEffect, volume = 0.8f },
        };
        return audio;
    }

    /// <summary>
    /// An inactive object is skipped by both FindObjectOfType and FindGameObjectsWithTag.
    /// </summary>
    private static GameObject Hidden(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    private static GameObject MakeCell(int id, Cell.TypesOfCell type, Cell.ObjectsType lying, float x, float y, GameObject buttonMarket, params Cell.Line[] lines)
    {
        GameObject go = new GameObject("Cell " + id) { tag = "Cell" };
        go.transform.position = new Vector3(x, y, 0f);
        Cell cell = go.AddComponent<Cell>();
        cell.id = id;
        cell.cellType = type;
        cell.objectsType = lying;
        // Only the artefact cell is worth 10.
        cell.artefactScore = lying == Cell.ObjectsType.Artefact ? 10 : 0;
        cell.Lines = lines;
        if (lying != Cell.ObjectsType.None)
        {
            // The object is named after its enum value, for example Gold, and that is the name
            // Screen prints for it.
            cell.cellObject = new GameObject(lying.ToString());
        }
        go.AddComponent<ClickOnMe>().buttonMarket = buttonMarket;
        go.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
        // Every cell starts dark: with its collider disabled it is neither listed as lit nor
        // clickable until a script enables it.
        go.AddComponent<CircleCollider2D>().enabled = false;
        return go;
    }

    private static Player MakePlayer(GameObject currentCell, GameObject buttonMarket)
    {
        GameObject go = new GameObject("Player") { tag = "Player" };
        Player player = go.AddComponent<Player>();
        go.AddComponent<PlayerState>().player = player;
        go.AddComponent<JSONReader>();
        player.playerLife = Counter("Life : ");
        player.playerMoves = Counter("Moves :     ");
        player.playerAttacks = Counter("Attacks :  ");
        player.playerActions = Counter("Actions :   ");
        player.playerClanks = Counter("Clanks : ");
        player.playerGolds = Counter("Gold : ");
        player.playerScore = Counter("Score : ");
        player.buttonMarket = buttonMarket;
        player.currentCell = currentCell;
        player.takenObjects = new List<int>();
        return player;
    }

    private static GameObject Counter(string label)
    {
        // The object takes the trimmed label as its name, while the text keeps the padding, for
        // example "Moves :     0".
        GameObject go = new GameObject(label.Trim());
        go.AddComponent<Text>().text = label + "0";
        return go;
    }

    private static void MakeMarket(Player player, GameObject buttonMarket)
    {
        Market market = new GameObject("Market").AddComponent<Market>();
        // market.player is set to the player's GameObject, not to the Player component.
        market.player = player.gameObject;
        market.buttonMarket = buttonMarket;
        market.crown = Picture("Crown");
        market.bag = Picture("Bag");
        market.key = Picture("Key");
    }

    private static GameObject Picture(string name)
    {
        GameObject go = new GameObject(name);
        // The image keeps the default opaque white until a script changes its colour.
        go.AddComponent<Image>();
        return go;
    }
}
