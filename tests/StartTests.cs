/*
 * Covers starting the game. A new game with no save opens the cutscene with the main theme, and
 * continuing shows day 1 with the start money, already saved. Leaving the cutscene early still
 * brings the day music in at full volume. A saved game skips the cutscene and comes back with its
 * day, coins and screen, and its back button leads to the laboratory.
 */
using System.Linq;
using Assets.CodeBase.Infrastructure.States;
using Xunit;

public class StartTests
{
    [Fact]
    public void NewGameShowsTheCutsceneThenDayOneAndSavesIt()
    {
        using GameSession game = GameSession.NewGame();

        // Log entries read "type: message", so the load message is matched with its "Log: "
        // prefix.
        Assert.Contains("Log: Загрузка УСПЕШНО", game.Logs);
        Assert.IsType<CutsceneState>(game.State);
        Assert.True(game.IsActive("ContinueButton"));
        Assert.Equal(game.Audio.MainThemeMusic, game.AudioSources.MusicAudioSource.clip);

        game.Do("click ContinueButton");
        // One second of game time lets the switch from the cutscene finish.
        game.Wait(1f);

        Assert.False(game.IsActive("ContinueButton"));
        Assert.IsType<GameLoopState>(game.State);
        Assert.Equal("День 1", game.Text("DayTitleText"));
        Assert.True(game.IsActive("HybrymiodatorLink"));
        var spawner = game.GameManager.ScreenHandler.LaboratoryScreenProvider.LaboratoryFishSpawner;
        Assert.True(spawner.LabParentFish_1.gameObject.activeInHierarchy);
        Assert.True(spawner.LabParentFish_2.gameObject.activeInHierarchy);
        Assert.Equal(game.Config.EconomyConfig.StartMoneyValue, game.GameManager.CurrentCoins);
        // The test never calls SaveProgress, so entering day 1 has already written the save.
        Assert.Equal(1, game.SavedProgress.CurrentDayNum);
        Assert.Equal(game.Config.EconomyConfig.StartMoneyValue, game.SavedProgress.CurrentCoins);
    }

    [Fact]
    public void DayMusicComesInAtFullVolumeWhenTheCutsceneIsLeftMidFade()
    {
        using GameSession game = GameSession.NewGame(startWait: 0.5f);

        game.Do("click ContinueButton");
        game.Wait(3f);

        Assert.NotEqual(game.Audio.MainThemeMusic, game.AudioSources.MusicAudioSource.clip);
        // The volume is compared to 1 with a precision of 3 decimal places.
        Assert.Equal(1f, game.AudioSources.MusicAudioSource.volume, 3);
    }

    [Fact]
    public void SavedGameComesBackWithItsDayCoinsAndScreen()
    {
        using GameSession game = GameSession.SavedGame(day: 2, coins: 77, ScreenType.ChildAquarium);

        // No log line names the cutscene slides, which shows the saved game does not load the
        // cutscene.
        Assert.DoesNotContain(game.Logs, line => line.Contains("CusceneSlides"));
        Assert.False(game.IsActive("ContinueButton"));
        Assert.Equal(2, game.GameManager.CurrentDayNum);
        Assert.Equal(ScreenType.ChildAquarium, game.GameManager.ScreenHandler.ActiveScreenType);
        Assert.Equal("77", game.Text("ChildAquaCoinsText"));

        game.Do("click ChildAquariumBackButton");
        Assert.Equal(ScreenType.Laboratory, game.GameManager.ScreenHandler.ActiveScreenType);
        // Back in the laboratory, the spawner has its first parent fish.
        Assert.NotNull(game.GameManager.ScreenHandler.LaboratoryScreenProvider.LaboratoryFishSpawner.LabParentFish_1);
    }
}
