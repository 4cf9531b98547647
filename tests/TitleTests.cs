/*
 * The title scene: its sounds, the volume sliders, Play and Quit.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TitleTests
{
    [Fact]
    public void TitleGivesEachSoundItsSourceAndPlaysTheTheme()
    {
        Game game = Play.Start();

        Assert.StartsWith("== MainMenu ==", game.Screen());
        AudioManager audio = Play.Find<AudioManager>();
        Assert.Equal(3, audio.sounds.Select(s => s.source).Distinct().Count());
        Sound theme = audio.sounds.Single(s => s.name == "Theme");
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
        Assert.Equal(0.2f, Play.Find<AudioManager>().sounds.Single(s => s.name == "Theme").source.volume);

        game.Command("play");

        Assert.Equal(new[] { 0.2f, 0.3f, 0.3f }, Play.Find<AudioManager>().sounds.Select(s => s.source.volume));

        game = Play.Start();
        game.Command("play");
        Sound theme = Play.Find<AudioManager>().sounds.Single(s => s.name == "Theme");
        Assert.Equal(theme.volume, theme.source.volume);
    }
}
