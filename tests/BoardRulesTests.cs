/*
 * The rules the board's jobs rest on: which lines light, what a way costs, buying and fighting with
 * too little, and the dragon's draws.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardRulesTests
{
    /// <summary>
    /// Clicks play on the title screen, so each test starts on a new board.
    /// </summary>
    private static Player NewGame(Game game)
    {
        game.Command("play");
        return Play.Player();
    }

    [Fact]
    public void AKeyLineLightsOnlyWithACarriedKey()
    {
        Game game = Play.Start();
        Player player = NewGame(game);
        player.SetMoves(5);

        // The line from cell 3 to cell 6 needs a key (key = 1 in Game.Build), so without one cell
        // 6 stays dark.
        game.Command("cell 3");
        Assert.False(Play.Lit(6));

        player.AddObjects("key", 5);
        // Leaving for cell 1 and coming back to cell 3 lights its lines again, now with keys
        // carried.
        game.Command("cell 1");
        game.Command("cell 3");
        Assert.True(Play.Lit(6));
    }

    [Fact]
    public void AMonsterLineLightsOnlyWhileLifeAndAttacksAreAboveItsMonsters()
    {
        Game game = Play.Start();
        Player player = NewGame(game);
        player.SetMoves(5);
        game.Command("cell 3");

        // The line from cell 5 to cell 6 holds 2 monsters in Game.Build; with life 1 and attacks 1
        // it must stay dark.
        player.SetLife(1);
        player.SetAttacks(1);
        game.Command("cell 5");
        Assert.False(Play.Lit(6));

        player.SetLife(2);
        game.Command("cell 3");
        game.Command("cell 5");
        Assert.True(Play.Lit(6));
    }

    [Fact]
    public void AttacksPayForMonstersAndAShortfallCostsLifeAndKeepsTheAttacks()
    {
        Game game = Play.Start();
        Player player = NewGame(game);
        player.SetMoves(5);
        game.Command("cell 3");
        game.Command("cell 5");
        int life = player.GetLife();

        // With 3 attacks, the 2 monsters on the line from 5 to 6 leave 1 attack, and life is
        // unchanged.
        player.SetAttacks(3);
        game.Command("cell 6");
        Assert.Equal(1, player.GetAttacks());
        Assert.Equal(life, player.GetLife());

        // Going back over the same 2-monster line with 1 attack falls short, so life drops by 1
        // and the attack is kept.
        game.Command("cell 5");
        Assert.Equal(1, player.GetAttacks());
        Assert.Equal(life - 1, player.GetLife());
    }

    [Fact]
    public void ACaveTakesEveryMove()
    {
        Game game = Play.Start();
        Player player = NewGame(game);
        player.SetMoves(5);
        player.SetAttacks(1);
        game.Command("cell 2");
        int life = player.GetLife();

        // Cell 4 is a Cave holding a Heart, reached from cell 2 over a 1-monster line; the test
        // expects moves at 0, life one higher and no cell lit.
        string screen = game.Command("cell 4");

        Assert.Equal(0, player.GetMoves());
        Assert.Equal(life + 1, player.GetLife());
        Assert.Contains("Lit: \n", screen);
    }

    [Fact]
    public void BuyingOrFightingWithTooLittleDoesNothing()
    {
        Game game = Play.Start();
        Player player = NewGame(game);
        // Takes the first shop card of each type, in the order Cards gives.
        ImageCard card = Play.Shop().First(c => c.type == "normal");
        ImageCard monster = Play.Shop().First(c => c.type == "monster");

        player.SetActions(card.actionCost - 1);
        Play.Click(game, card);
        Assert.Equal(card.actionCost - 1, player.GetActions());
        // The deck count stays at the 10 the test expects, so nothing was added.
        Assert.Equal(10, player.GetDeck().cards.Count);

        player.SetAttacks(monster.attackCost - 1);
        Play.Click(game, monster);
        Assert.Equal(monster.attackCost - 1, player.GetAttacks());
        Assert.Equal(0, player.GetGolds());

        Assert.Contains(card, Play.Shop());
        Assert.Contains(monster, Play.Shop());
    }

    [Fact]
    public void TheDragonsThreeDrawsCostOneLifePerPlayerEntry()
    {
        Game game = Play.Start();
        Player player = NewGame(game);
        Dragon dragon = Play.Find<Dragon>();
        int life = player.GetLife();

        // Of the three ends, only the first lowers life, by 3. The second has no player clanks and
        // the third has the dragon flag off, and neither costs life.
        dragon.SetDragonClanks(0);
        player.SetClanks(3);
        player.SetDragon(true);
        game.Command("end");
        Assert.Equal(life - 3, player.GetLife());

        dragon.SetDragonClanks(3);
        dragon.SetPlayerClanks(0);
        player.SetClanks(0);
        player.SetDragon(true);
        game.Command("end");
        Assert.Equal(life - 3, player.GetLife());

        dragon.SetDragonClanks(0);
        player.SetClanks(3);
        player.SetDragon(false);
        game.Command("end");
        Assert.Equal(life - 3, player.GetLife());
    }
}
