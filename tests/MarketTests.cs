/*
 * The market scene, played through the start: its screen, buying the crown, bag and key, and the
 * way back to the board.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test reaches the market through a new game. ToMarket walks to cell 3, the cell that shows
/// the market button, and then opens the market.
/// </summary>
public class MarketTests
{
    /// <summary>
    /// A new game walked to the market cell, with golds set before the market opens.
    /// </summary>
    private static string ToMarket(Game game, int golds)
    {
        game.Command("play");
        game.Command("cell 3");
        Play.Player().SetGolds(golds);
        return game.Command("market");
    }

    [Fact]
    public void MarketShowsTheSavedCountersAndColoursWhatTheGoldBuys()
    {
        Game game = Play.Start();
        game.Command("play");
        game.Command("cell 3");
        Player board = Play.Player();
        // The six counter texts are read from the board's UI just before the market opens.
        string[] saved = new[] { board.playerLife, board.playerMoves, board.playerAttacks, board.playerClanks, board.playerGolds, board.playerScore }.Select(t => t.GetComponent<UnityEngine.UI.Text>().text).ToArray();

        string screen = game.Command("market");

        // The market shows the same counter texts that were saved from the board.
        Assert.All(saved, text => Assert.Contains(text, screen));
        // Without any gold set, all three items show (0, 0, 50, 100). At exactly 7 gold they show
        // (0, 100, 100, 100).
        Assert.Contains("Crown: colour (0, 0, 50, 100)\nBag: colour (0, 0, 50, 100)\nKey: colour (0, 0, 50, 100)\n", screen);

        screen = ToMarket(Play.Start(), 7);
        Assert.Contains("Crown: colour (0, 100, 100, 100)\nBag: colour (0, 100, 100, 100)\nKey: colour (0, 100, 100, 100)\n", screen);
    }

    [Fact]
    public void CrownBagAndKeyEachCostSevenGold()
    {
        Game game = Play.Start();
        // 21 gold is three prices of 7, which is enough for all three items.
        ToMarket(game, 21);
        Player player = Play.Player();
        int score = player.GetScore();

        game.Command("crown");
        game.Command("bag");
        string screen = game.Command("key");

        // Items are kept in the order bought, and their values 10, 5 and 5 add 20 to the score.
        Assert.Equal(new[] { "crown 10", "bag 5", "key 5" }, player.GetObjects().Select(o => o.name + " " + o.value));
        Assert.Equal(0, player.GetGolds());
        Assert.Equal(score + 20, player.GetScore());
        Assert.Contains("Gold : 0", screen);
    }

    [Fact]
    public void MarketRefusesUnderSevenGold()
    {
        Game game = Play.Start();
        // Six gold is one short of the price, so no item is bought and the gold stays at 6.
        ToMarket(game, 6);

        game.Command("crown");
        game.Command("bag");
        game.Command("key");

        Assert.Empty(Play.Player().GetObjects());
        Assert.Equal(6, Play.Player().GetGolds());
    }

    [Fact]
    public void BackOnTheBoardThePlayerIsRestored()
    {
        Game game = Play.Start();
        game.Command("play");
        // The walk takes the gold on cell 5 and returns to the market cell. If that spent every
        // move, ending the turn deals a fresh hand.
        Play.Walk(game, 3, 5, 3);
        if (Play.Player().GetMoves() == 0)
        {
            game.Command("end");
        }
        // Cell 6 is unlit before the market visit and lit after the return to the board.
        Assert.False(Play.Lit(6));
        Play.Player().SetGolds(7);
        game.Command("market");
        game.Command("key");
        Player market = Play.Player();
        // The market's counters, deck size and hand size are captured so they can be compared on
        // the board.
        int[] counters = { market.GetLife(), market.GetMoves(), market.GetAttacks(), market.GetClanks(), market.GetGolds(), market.GetScore(), market.GetDeck().cards.Count, market.GetHand().cards.Count };

        string screen = game.Command("board");

        Player player = Play.Player();
        Assert.Equal(counters, new[] { player.GetLife(), player.GetMoves(), player.GetAttacks(), player.GetClanks(), player.GetGolds(), player.GetScore(), player.GetDeck().cards.Count, player.GetHand().cards.Count });
        Assert.Equal(new[] { "key" }, player.GetObjects().Select(o => o.name));
        Assert.Equal(3, player.GetCurrentCellId());
        Assert.Equal(Play.Cell(3).transform.position, player.transform.position);
        // The gold already taken on cell 5 stays taken after returning to the board.
        Assert.DoesNotContain("Gold on cell 5", screen);
        Assert.Contains("Market button shown", screen);
        Assert.True(Play.Lit(6));
    }
}
