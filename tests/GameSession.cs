/*
 * Wraps one run of the game for a test. Each session points PlayerPrefs at its own temporary JSON
 * file and may seed a save there. It also resets the engine loop, fixes the random seed, starts
 * GameHost and lets some game time pass before the test acts. Tests then act through text commands
 * sent to GameHost.Execute and read state back from the service container and from active objects.
 * Logs collects each Unity log line as "type: message" while the session is subscribed. The
 * sessions share static state, so test parallelization is turned off for the assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.CodeBase.Data;
using Assets.CodeBase.Infrastructure;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.Audio;
using Assets.CodeBase.Infrastructure.States;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the host, as a player would, with its save in a file of its own.
/// </summary>
public sealed class GameSession : IDisposable
{
    /// <summary>
    /// The progress JSON is written under this key when seeding and read back by SavedProgress.
    /// </summary>
    public const string SaveKey = "Progress";

    public readonly List<string> Logs = new List<string>();
    private readonly string _prefsFile;

    private GameSession(string prefsFile, PlayerProgress save, float startWait = 2f, string[] parents = null)
    {
        _prefsFile = prefsFile;
        EngineLoop.Reset();
        PlayerPrefs.FilePath = prefsFile;
        if (save != null)
            PlayerPrefs.SetString(SaveKey, save.ToJson());

        // A fixed seed makes random outcomes, such as children's phenotypes, repeat from run to
        // run.
        UnityEngine.Random.InitState(7);
        Application.logMessageReceived += OnLog;
        GameHost.Start();
        // Parents come only from SavedGame, which always passes a save. The day's start genotype
        // list is cleared and refilled in place after the game has started.
        if (parents != null)
        {
            List<string> dayParents = Config.DailyConfigCollector.GetConfigByDay(save.CurrentDayNum).GetStartFishGenotypes();
            dayParents.Clear();
            dayParents.AddRange(parents);
        }
        // By default two seconds of game time pass before the test's first command.
        Wait(startWait);
    }

    /// <summary>No save: the game begins with the cutscene, and the player waits that long on it.</summary>
    public static GameSession NewGame(float startWait = 2f) => new GameSession(NewPrefsFile(), null, startWait);

    /// <summary>A saved game on that day, with those coins, on the lab screen; parents, when given, replace the day's.</summary>
    public static GameSession SavedGame(int day, int coins, ScreenType screen = ScreenType.Laboratory, string[] parents = null) =>
        new GameSession(NewPrefsFile(), new PlayerProgress(coins) { CurrentDayNum = day, ActiveScreenIndex = (int)screen }, parents: parents);

    /// <summary>Ends this run and starts the game again on the same save.</summary>
    public GameSession Restart()
    {
        Application.logMessageReceived -= OnLog;
        // Passing no save leaves the file as the earlier run wrote it, so the new game loads that
        // progress. The old handler is removed first so its Logs stop growing.
        return new GameSession(_prefsFile, null);
    }

    private static string NewPrefsFile() => Path.Combine(Path.GetTempPath(), $"fishlab-test-{Guid.NewGuid():N}.json");

    public GameManager GameManager => AllServices.Container.Single<IRuntimeSceneProvider>().GameManager;
    public IExitableState State => AllServices.Container.Single<IRuntimeSceneProvider>().GameStateMachine.ActiveState;
    public GameConfig Config => GameHost.GameConfig;
    public GlobalAudioLibrary Audio => GameHost.AudioLibrary;
    public AudioSourcesProvider AudioSources => AllServices.Container.Single<IAudioManager>().AudioSourcesProvider;
    public List<AudioClip> Sounds => AudioSources.SoundAudioSource.PlayedOneShots;
    public PlayerProgress SavedProgress => PlayerPrefs.GetString(SaveKey).ToDeserialized<PlayerProgress>();

    /// <summary>
    /// The invariant culture writes 0.05 with a dot whatever the machine's culture.
    /// </summary>
    public void Wait(float seconds) => GameHost.Execute($"wait {seconds.ToString(System.Globalization.CultureInfo.InvariantCulture)}");

    /// <summary>
    /// Execute returns an empty string on success. Any returned text fails the assertion and shows
    /// in its message.
    /// </summary>
    public void Do(string command) => Assert.Equal("", GameHost.Execute(command));

    public bool IsActive(string name) => GameHost.FindActive(name) != null;

    /// <summary>
    /// FindActive returns null for an inactive or missing object, so Text and Find then throw
    /// instead of returning a value.
    /// </summary>
    public string Text(string name) => GameHost.FindActive(name).GetComponent<TMP_Text>().text;

    public T Find<T>(string name) where T : Component => GameHost.FindActive(name).GetComponent<T>();

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        EngineLoop.Reset();
        // Deleting the file removes the save shared with any session made by Restart.
        File.Delete(_prefsFile);
    }

    private void OnLog(string condition, string stackTrace, LogType type) => Logs.Add($"{type}: {condition}");
}
