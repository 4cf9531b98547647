/*
 * The board's jobs, played through the start: a new game, the shop, moving, buying, fighting,
 * ending the turn, hovering a card, winning, the pause panel and the way to the market.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts a fresh game with Play.Start, which uses seed 1 by default, gives it its own
/// save folder and then drives it with text commands. The tests check the returned screen and the
/// live scene objects found through Play's helpers.
/// </summary>
public class BoardTests
{
    [Fact]
    public void NewGameDealsAHandAndLightsTheWaysOut()
    {
        Game game = Play.Start();
        // The "play" command leaves the title for the board and returns the board's first screen.
        string screen = game.Command("play");

        Player player = Play.Player();
        List<Card> hand = player.GetHand().cards;
        Assert.Equal(1, player.GetCurrentCellId());
        Assert.Equal(Play.Cell(1).transform.position, player.transform.position);
        Assert.Equal(5, hand.Count);
        // The hand's card names match the first five entries of Game.Cards() in order, so those
        // five objects are the dealt hand.
        Assert.Equal(hand.Select(c => c.name), Game.Cards().Take(5).Select(c => c.GetComponent<ImageCard>().name));
        Assert.All(Game.Cards().Take(5), c => Assert.Equal(-4f, c.transform.position.y));
        // Each counter starts as the sum of that field over the five hand cards. No earlier value
        // is added to it.
        Assert.Equal(hand.Sum(c => c.move), player.GetMoves());
        Assert.Equal(hand.Sum(c => c.action), player.GetActions());
        Assert.Equal(hand.Sum(c => c.attack), player.GetAttacks());
        Assert.Equal(hand.Sum(c => c.clank), player.GetClanks());
        Assert.Contains("Moves :     " + player.GetMoves() + " |", screen);
        // From cell 1 only cells 2 and 3 are lit, and each costs one move and no attacks.
        Assert.Contains("Lit: cell 2 (moves 1, attacks 0), cell 3 (moves 1, attacks 0)\n", screen);
    }

    [Fact]
    public void ShopDealsSixCardsInThreeRowsOfTwoAndWakesTheDragon()
    {
        Game game = Play.Start();
        game.Command("play");

        ImageCard[] shop = Play.Shop();
        // Rounded to one decimal, the six slots form rows at y 3, 1 and -1, with two cards per
        // row. Slots 0 and 1 share the top row.
        Assert.Equal(new[] { 3.0, 3.0, 1.0, 1.0, -1.0, -1.0 }, shop.Select(c => Math.Round(c.transform.position.y, 1)));
        Assert.Equal(new[] { 5.4, 7.9, 5.4, 7.9, 5.4, 7.9 }, shop.Select(c => Math.Round(c.transform.position.x, 1)));
        Assert.All(shop, c => Assert.NotNull(c.GetComponent<BuyCard>()));
        // Shop cards never carry ids 1 to 5, the range used for the starting deck.
        Assert.DoesNotContain(shop, c => c.id <= 5);
        Assert.Contains(shop, c => c.dragon);
        // The dragon card in the shop is what sets the player's dragon flag.
        Assert.True(Play.Player().GetDragon());
    }

    [Fact]
    public void MovingPaysTheWayAndPicksUpWhatLiesOnTheCell()
    {
        Game game = Play.Start();
        game.Command("play");
        Player player = Play.Player();
        int moves = player.GetMoves();

        // Cell 3 shows the market button, and stepping on to cell 5 hides it again.
        Assert.Contains("Market button shown", game.Command("cell 3"));
        string screen = game.Command("cell 5");

        Assert.Contains("On cell 5", screen);
        Assert.Contains("Market button hidden", screen);
        // The walk 1 to 3 to 5 takes two steps at one move each, so a hand worth 4 moves is left
        // with 2.
        Assert.Equal(moves - 2, player.GetMoves());
        Assert.Equal(1, player.GetGolds());
        Assert.Contains("Gold : 1", screen);
        // Picking up the gold hides the cell's object and records cell id 5 in takenObjects, so it
        // can't be collected twice.
        Assert.False(Play.Cell(5).GetComponent<Cell>().cellObject.activeSelf);
        Assert.Equal(new[] { 5 }, player.takenObjects);
        Assert.True(Play.Find<AudioManager>().sounds.Single(s => s.name == "footstep").source.isPlaying);
        // The current cell is tinted green at half alpha, and the cell just left goes back to
        // white at half alpha.
        Assert.Equal(new Color(0f, 1f, 0f, 0.5f), Play.Cell(5).GetComponent<SpriteRenderer>().color);
        Assert.Equal(new Color(1f, 1f, 1f, 0.5f), Play.Cell(1).GetComponent<SpriteRenderer>().color);
        Assert.False(Play.Lit(1));
        // Cell 3 is lit only while moves remain, so with no moves left it stays dark.
        Assert.Equal(player.GetMoves() > 0, Play.Lit(3));
    }

    [Fact]
    public void BuyingACardPutsItInTheDeckAndRefillsTheSlot()
    {
        Game game = Play.Start();
        game.Command("play");
        Player player = Play.Player();
        // The cheapest normal card is chosen so that the hand's actions can pay for it, and the
        // assertion below guards that precondition.
        ImageCard card = Play.Shop().Where(c => c.type == "normal").OrderBy(c => c.actionCost).First();
        int actions = player.GetActions();
        int clanks = player.GetClanks();
        // The slot position is saved so the test can check that the refill lands in the same
        // place.
        Vector3 slot = card.transform.position;
        Assert.True(card.actionCost <= actions);

        Play.Click(game, card);

        Assert.Equal(actions - card.actionCost, player.GetActions());
        Assert.Equal(clanks + card.clankCost, player.GetClanks());
        // The deck grows from the 10 starting cards to 11, with the bought card appended last.
        Assert.Equal(11, player.GetDeck().cards.Count);
        Assert.Equal(card.id, player.GetDeck().cards.Last().id);
        Assert.DoesNotContain(card, Play.Shop());
        Assert.Equal(6, Play.Shop().Length);
        Assert.Contains(Play.Shop(), c => c.transform.position.Equals(slot) && c.GetComponent<BuyCard>() != null);
    }

    [Fact]
    public void BeatingAMonsterPaysItsRewardsAndRefillsTheSlot()
    {
        Game game = Play.Start();
        game.Command("play");
        Player player = Play.Player();
        // The monster with the lowest attack cost is picked so that the hand's attacks can beat
        // it.
        ImageCard monster = Play.Shop().Where(c => c.type == "monster").OrderBy(c => c.attackCost).First();
        int attacks = player.GetAttacks();
        int clanks = player.GetClanks();
        int moves = player.GetMoves();
        int score = player.GetScore();
        int actions = player.GetActions();
        // The action reward is read from the card file through Reward, and the test needs it to be
        // positive so that a change can be seen.
        int reward = Reward(monster);
        Assert.True(monster.attackCost <= attacks && reward > 0);

        Play.Click(game, monster);

        Assert.Equal(actions + reward, player.GetActions());
        Assert.Equal(attacks - monster.attackCost, player.GetAttacks());
        Assert.Equal(clanks + monster.clankCost, player.GetClanks());
        Assert.Equal(moves + monster.move, player.GetMoves());
        // A new player holds no gold, so after the fight the gold equals the monster's gold.
        Assert.Equal(monster.gold, player.GetGolds());
        Assert.Equal(score + monster.score, player.GetScore());
        // Beating a monster adds no card, so the deck stays at 10.
        Assert.Equal(10, player.GetDeck().cards.Count);
        Assert.DoesNotContain(monster, Play.Shop());
        Assert.Equal(6, Play.Shop().Length);
    }

    [Fact]
    public void AMonsterThatCameInAsARefillPaysItsActionReward()
    {
        Game game = Play.Start();
        game.Command("play");
        Player player = Play.Player();
        ImageCard monster = null;
        // The first slot is bought or fought until its refill is a monster with an action reward.
        for (int i = 0; i < 50 && monster == null; i++)
        {
            // Both counters are reset to 9 before every click, so a first-slot card costing up to
            // 9 can be bought or fought. The loop is capped at 50 tries.
            player.SetActions(9);
            player.SetAttacks(9);
            Play.Click(game, Play.Shop()[0]);
            if (Play.Shop()[0].type == "monster" && Reward(Play.Shop()[0]) > 0)
            {
                monster = Play.Shop()[0];
            }
        }
        // Actions are read after the loop, just before the fight, so only the refill monster's
        // reward is measured.
        int actions = player.GetActions();

        Play.Click(game, monster);

        Assert.Equal(actions + Reward(monster), player.GetActions());
    }

    /// <summary>
    /// The action reward of the card in the card file.
    /// </summary>
    private static int Reward(ImageCard card)
    {
        // Looks the card up by id in the Deck component's full card list and returns its action
        // value. First throws if no card has that id.
        return Play.Find<Deck>().GetDeck().cards.First(c => c.id == card.id).action;
    }

    [Fact]
    public void EndTurnLetsTheDragonAttackAndDrawsANewHand()
    {
        Game game = Play.Start();
        game.Command("play");
        Player player = Play.Player();
        Dragon dragon = Play.Find<Dragon>();
        int clanks = player.GetClanks();
        int life = player.GetLife();
        // The old hand objects are kept so the test can check that they leave the scene.
        GameObject[] hand = Game.Cards().Take(5).ToArray();
        ImageCard[] shop = Play.Shop();
        Assert.True(player.GetDragon());

        game.Command("end");

        List<Card> cards = player.GetHand().cards;
        Assert.False(player.GetDragon());
        // The dragon receives the clank count from before the turn ended.
        Assert.Equal(clanks, dragon.GetPlayerClanks());
        // The dragon's attack costs between 0 and 3 life, inclusive.
        Assert.InRange(life - player.GetLife(), 0, 3);
        Assert.Equal(5, cards.Count);
        // The new hand's sums replace the old counters rather than adding to them.
        Assert.Equal(cards.Sum(c => c.clank), player.GetClanks());
        Assert.Equal(cards.Sum(c => c.move), player.GetMoves());
        Assert.Equal(cards.Sum(c => c.attack), player.GetAttacks());
        Assert.Equal(cards.Sum(c => c.action), player.GetActions());
        Assert.Empty(GameObject.FindGameObjectsWithTag("Card").Intersect(hand));
        Assert.Equal(shop, Play.Shop());
        // Five hand cards plus six shop cards make 11 card objects, and the shop is left
        // untouched.
        Assert.Equal(11, Game.Cards().Length);
    }

    [Fact]
    public void HoveringACardEasesItNearerAndLeavingEasesItBack()
    {
        Game game = Play.Start();
        game.Command("play");

        // After hovering, card 1 reports scale 0.30 at z -2.00. After leaving, it reports scale
        // 0.10 at z -1.50.
        Assert.Matches("card 1: .* scale 0.30 z -2.00\n", game.Command("hover 1"));
        Assert.Matches("card 1: .* scale 0.10 z -1.50\n", game.Command("leave 1"));
    }

    [Fact]
    public void BringingTheArtefactBackToTheEntranceWins()
    {
        Game game = Play.Start();
        game.Command("play");

        // Walk ends turns, up to 10 times, until the next cell is lit. The path 3, 5, 6 collects
        // the artefact, and 5, 3, 1 carries it back.
        Play.Walk(game, 3, 5, 6);
        Assert.Contains(Play.Player().GetObjects(), o => o.name == "artefact");
        Play.Walk(game, 5, 3, 1);

        int score = GlobalControl.Instance.LocalCopyOfData.score;
        // Winning gives a score of at least 10, and the end screen shows exactly that saved score.
        Assert.True(score >= 10);
        Assert.Equal("== EndGame ==\nFinal score: " + score + "\n", game.Screen());
    }

    [Fact]
    public void PauseKeyAndPanelButtons()
    {
        Game game = Play.Start();
        game.Command("play");

        Assert.Contains("pause panel shown, settings panel hidden", game.Command("P"));
        Assert.Contains("pause panel hidden, settings panel hidden", game.Command("P"));
        // The pause panel is reopened here because settings is reached from it.
        game.Command("P");
        Assert.Contains("pause panel hidden, settings panel shown", game.Command("settings"));
        Assert.Contains("pause panel shown, settings panel hidden", game.Command("back"));
        Assert.Contains("pause panel hidden, settings panel hidden", game.Command("resume"));
        game.Command("P");
        // The menu button on the pause panel leads back to the main menu.
        Assert.StartsWith("== MainMenu ==", game.Command("menu"));
    }

    [Fact]
    public void TheMarketButtonTakesThePlayerToTheMarket()
    {
        Game game = Play.Start();
        game.Command("play");

        // On cell 1 the market command leaves the board in place. Only on cell 3 does it open the
        // market.
        Assert.StartsWith("== Board_01 ==", game.Command("market"));
        game.Command("cell 3");
        Assert.StartsWith("== Market ==", game.Command("market"));
        // Entering the market saves the inMarket flag and the cell the player stood on.
        Assert.True(GlobalControl.Instance.LocalCopyOfData.inMarket);
        Assert.Equal(3, GlobalControl.Instance.LocalCopyOfData.currentCellId);
    }
}
