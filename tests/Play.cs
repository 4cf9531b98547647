/*
 * Starts the game through the start in example/ for a test, with a fresh engine, a save folder of
 * the test's own and repeatable draws, and finds the scene's real objects.
 */
using System;
using System.IO;
using UnityEngine;

public static class Play
{
    public static Game Start(int seed = 1)
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "dungeon-tests", Guid.NewGuid().ToString()));
        UnityEngine.Random.InitState(seed);
        return new Game();
    }

    public static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    public static Player Player()
    {
        return Find<Player>();
    }

    public static GameObject Cell(int id)
    {
        return Array.Find(GameObject.FindGameObjectsWithTag("Cell"), c => c.GetComponent<Cell>().id == id);
    }

    public static bool Lit(int id)
    {
        return Cell(id).GetComponent<CircleCollider2D>().enabled;
    }

    /// <summary>
    /// Clicks each cell of the path in turn, ending turns until it is lit.
    /// </summary>
    public static void Walk(Game game, params int[] path)
    {
        foreach (int id in path)
        {
            for (int turn = 0; !Lit(id) && turn < 10; turn++)
            {
                game.Command("end");
            }
            game.Command("cell " + id);
        }
    }

    public static ImageCard[] Shop()
    {
        return Array.FindAll(Array.ConvertAll(Game.Cards(), c => c.GetComponent<ImageCard>()), c => c.owner == "shop");
    }

    /// <summary>
    /// Clicks the card by its number on screen.
    /// </summary>
    public static string Click(Game game, ImageCard card)
    {
        return game.Command("card " + (Array.IndexOf(Game.Cards(), card.gameObject) + 1));
    }
}
