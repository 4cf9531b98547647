/*
 * The title scene: its sounds, the volume sliders, Play, Load and Quit, with Save on the board.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Each test starts at the title through Play.Start, with a save folder of its own.
/// </summary>
public class TitleTests
{
    [Fact]
    public void TitleGivesEachSoundItsSourceAndPlaysTheTheme()
    {
        Game game = Play.Start();

        Assert.StartsWith("== MainMenu ==", game.Screen());
        AudioManager audio = Play.Find<AudioManager>();
        // Three distinct sources show that every sound has its own source.
        Assert.Equal(3, audio.sounds.Select(s => s.source).Distinct().Count());
        Sound theme = audio.sounds.Single(s => s.name == "Theme");
        // Only the theme plays, and it loops.
        Assert.True(theme.source.isPlaying && theme.source.loop);
        Assert.DoesNotContain(audio.sounds, s => s.name != "Theme" && s.source.isPlaying);
    }

    [Fact]
    public void PlayStartsANewGameOnTheBoard()
    {
        Game game = Play.Start();

        string screen = game.Command("play");

        Assert.StartsWith("== Board_01 ==", screen);
        Assert.True(GlobalControl.Instance.LocalCopyOfData.startGame);
        Assert.True(GlobalControl.Instance.controlVolume);
        Assert.Equal(10, Play.Player().GetDeck().cards.Count);
        Assert.Equal(6, Play.Shop().Length);
    }

    [Fact]
    public void QuitEndsTheProgramFromTheTitleAndFromThePausePanel()
    {
        Play.Start().Command("quit");
        // Quit works directly from the title. On the board it does nothing until the pause panel
        // is open.
        Assert.True(Engine.quit);

        Game game = Play.Start();
        game.Command("play");
        game.Command("quit");
        Assert.False(Engine.quit);
        game.Command("P");
        game.Command("quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void VolumeSlidersChangeWhatPlaysAndCarryIntoTheBoard()
    {
        Game game = Play.Start();
        game.Command("theme 0.2");
        game.Command("effects 0.3");
        // The theme slider changes the theme's source volume right away, while still on the title.
        Assert.Equal(0.2f, Play.Find<AudioManager>().sounds.Single(s => s.name == "Theme").source.volume);

        game.Command("play");

        // On the board the theme keeps 0.2 and both other sounds take the effects value 0.3.
        Assert.Equal(new[] { 0.2f, 0.3f, 0.3f }, Play.Find<AudioManager>().sounds.Select(s => s.source.volume));

        game = Play.Start();
        game.Command("play");
        Sound theme = Play.Find<AudioManager>().sounds.Single(s => s.name == "Theme");
        // If no slider is touched, the theme source plays at the Sound's own volume.
        Assert.Equal(theme.volume, theme.source.volume);
    }

    [Fact]
    public void LoadBringsBackTheGameSavedFromThePausePanel()
    {
        Game game = Play.Start();
        // With the fresh save folder there is nothing to load, so the title stays on screen.
        Assert.StartsWith("== MainMenu ==", game.Command("load"));

        game.Command("play");
        game.Command("cell 2");
        Player player = Play.Player();
        int[] counters = { player.GetLife(), player.GetMoves(), player.GetAttacks(), player.GetClanks(), player.GetGolds(), player.GetScore() };
        game.Command("P");
        game.Command("save");
        game.Command("menu");
        // A new game started after saving begins at cell 1 rather than at the saved cell.
        game.Command("play");
        Assert.Equal(1, Play.Player().GetCurrentCellId());
        game.Command("P");
        game.Command("menu");

        string screen = game.Command("load");

        player = Play.Player();
        Assert.StartsWith("== Board_01 ==", screen);
        // Loading restores the six counters and cell 2. The screen shows no gold on cell 2, so a
        // pickup there stays taken.
        Assert.Equal(counters, new[] { player.GetLife(), player.GetMoves(), player.GetAttacks(), player.GetClanks(), player.GetGolds(), player.GetScore() });
        Assert.Equal(2, player.GetCurrentCellId());
        Assert.DoesNotContain("Gold on cell 2", screen);
    }
}
