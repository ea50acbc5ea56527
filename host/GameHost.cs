/*
 * Drives the game without an editor. Start builds the audio library and game config, registers
 * prefabs under their AssetsPath keys, registers a builder for each of three scenes and loads the
 * initial one. After that, Execute turns each text command into one of four things: a pointer
 * event, a timed run of frames, a text dump of the screen, or a quit. Pointer commands find their
 * target by name through FindActive and need EventSystem.current, which of these builders only the
 * cutscene one creates. Each reply ends in a newline or is empty, so a caller can print it as it
 * is.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Assets.CodeBase.Infrastructure;
using Assets.CodeBase.Infrastructure.AssetManagement;
using Assets.CodeBase.Infrastructure.Services.Audio;
using Assets.CodeBase.Logic;
using Assets.Prefabs;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Does Unity's part for the game: registers its prefabs, builds its scenes, runs frames at a fixed
/// step and passes on the player's input, one command a line.
/// </summary>
public static class GameHost
{
    public const string InitialScene = "Initial";
    /// <summary>
    /// The step length that wait hands to EngineLoop.Run together with the requested seconds.
    /// </summary>
    public const float FrameStep = 1f / 30f;

    public static GameConfig GameConfig { get; private set; }
    public static GlobalAudioLibrary AudioLibrary { get; private set; }

    public static void Start()
    {
        // The library and config come first because the laboratory and cutscene prefabs are built
        // from them. Prefabs are registered before LoadScene, so they exist when the initial scene
        // is built.
        AudioLibrary = AudioLibraryAsset.Create();
        GameConfig = GameConfigAsset.Create();

        Resources.Add(AssetsPath.FishPath, FishPrefab.Create());
        Resources.Add(AssetsPath.HudPath, HudPrefab.Create());
        Resources.Add(AssetsPath.LaboratoryPath, LaboratoryPrefab.Create(GameConfig, AudioLibrary));
        Resources.Add(AssetsPath.CusceneSlidesPath, CutsceneSlidesPrefab.Create(AudioLibrary));
        Resources.Add(AssetsPath.DialogWindowPath, DialogReplicPrefab.Create());

        SceneManager.AddScene(InitialScene, BuildInitialScene);
        // Both camera scenes share one builder, and only the cutscene gets an EventSystem. In
        // GameScene, pointer commands answer that input is blocked unless an event system comes
        // from elsewhere.
        SceneManager.AddScene(SceneName.CutsceneScene, () => BuildCameraScene(withEventSystem: true));
        SceneManager.AddScene(SceneName.GameScene, () => BuildCameraScene(withEventSystem: false));

        SceneManager.LoadScene(InitialScene);
    }

    /// <summary>
    /// Runs one command: click, enter or exit NAME (NAME#N for the N-th active object of that
    /// name), wait SECONDS, show, quit. Returns what it prints.
    /// </summary>
    public static string Execute(string line)
    {
        // Splitting at most once keeps spaces inside the argument, as in 'click Main Camera'. The
        // remainder may start with spaces, which the Trim below removes. A blank line yields no
        // words and an empty reply.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return "";

        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "click":
                // Click travels up the hierarchy, so a child without a handler still reaches a
                // parent's click handler; ExecuteHierarchy returns the handling object or null.
                // Enter and exit go to the target alone and report whether it had a handler.
                return Pointer(argument, target => ExecuteEvents.ExecuteHierarchy(target, NewPointerData(), ExecuteEvents.pointerClickHandler) is not null);
            case "enter":
                return Pointer(argument, target => ExecuteEvents.Execute(target, NewPointerData(), ExecuteEvents.pointerEnterHandler));
            case "exit":
                return Pointer(argument, target => ExecuteEvents.Execute(target, NewPointerData(), ExecuteEvents.pointerExitHandler));
            case "wait":
                // The invariant culture makes '0.5' valid whatever the system locale. Negative or
                // unparsable values are refused before any frame runs.
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0)
                    return $"wait takes a number of seconds, not '{argument}'\n";
                EngineLoop.Run(seconds, FrameStep);
                return "";
            case "show":
                return Show();
            case "quit":
                Application.Quit();
                return "";
            default:
                return $"unknown command '{words[0]}': click, enter, exit NAME; wait SECONDS; show; quit\n";
        }
    }

    /// <summary>
    /// A trailing #N picks the N-th match in the order FindObjectsOfType returns them, so 'Fish#2'
    /// searches for 'Fish' and skips one match. If the text after # is not a number, the whole
    /// string stays the name and TryParse leaves index at 0. Skip with 0 or less skips nothing, so
    /// 'Fish#0' also gives the first match. A # at position 0 stays part of the name.
    /// </summary>
    public static GameObject FindActive(string name)
    {
        int index = 1;
        int hash = name.LastIndexOf('#');
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out index))
            name = name.Substring(0, hash);

        return Object.FindObjectsOfType<Transform>()
            .Select(transform => transform.gameObject)
            .Where(gameObject => gameObject.name == name)
            .Skip(index - 1)
            .FirstOrDefault();
    }

    /// <summary>
    /// The object check comes first, so a wrong name is reported even when input is blocked. A
    /// false from send becomes the 'does not take that' reply.
    /// </summary>
    private static string Pointer(string name, Func<GameObject, bool> send)
    {
        GameObject target = FindActive(name);
        if (target == null)
            return $"no active object named '{name}'\n";
        if (EventSystem.current == null)
            return "input is blocked: no event system is on\n";
        return send(target) ? "" : $"'{name}' does not take that\n";
    }

    /// <summary>
    /// Makes a fresh event for each call, bound to EventSystem.current, which Pointer has checked
    /// is set.
    /// </summary>
    private static PointerEventData NewPointerData() => new PointerEventData(EventSystem.current);

    /// <summary>
    /// Builds four blocks. The first lists every text with its content, and the second every button
    /// with whether it is interactable. The third lists other click handlers, leaving out buttons
    /// since they are already listed. The last counts instantiated copies, grouped by names ending
    /// in '(Clone)', for example 'Fish(Clone) x3'.
    /// </summary>
    private static string Show()
    {
        StringBuilder screen = new StringBuilder();
        foreach (TMP_Text text in Object.FindObjectsOfType<TMP_Text>())
            screen.AppendLine($"{text.name}: {text.text}");
        foreach (Button button in Object.FindObjectsOfType<Button>())
            screen.AppendLine($"[{button.name}] {(button.interactable ? "can be pressed" : "can't be pressed")}");
        foreach (IPointerClickHandler handler in Object.FindObjectsOfType<IPointerClickHandler>().Where(handler => handler is not Button))
            screen.AppendLine($"<{((Component)handler).name}> can be clicked");
        foreach (var clones in Object.FindObjectsOfType<Transform>().Where(t => t.name.EndsWith("(Clone)")).GroupBy(t => t.name))
            screen.AppendLine($"{clones.Key} x{clones.Count()}");
        return screen.ToString();
    }

    /// <summary>
    /// Fields are filled through Set by the names the components declare. The audio provider is
    /// built before the bootstrapper because the bootstrapper takes it. The two exposed mixer
    /// parameters start at 5000 and 1.
    /// </summary>
    private static void BuildInitialScene()
    {
        GameObject bootstrapperObject = new GameObject("GameBootstrapper");

        AudioMixer mixer = new AudioMixer { name = "MainMixer" };
        mixer.Expose("underwaterEffect5000", 5000f);
        mixer.Expose("underwaterEffect1", 1f);

        AudioSource music = bootstrapperObject.transform.Child("Music", true, typeof(AudioSource)).GetComponent<AudioSource>();
        music.loop = true;

        AudioSourcesProvider audioSources = bootstrapperObject.AddComponent<AudioSourcesProvider>()
            .Set("MusicAudioSource", music)
            .Set("SoundAudioSource", bootstrapperObject.transform.Child("Sound", true, typeof(AudioSource)).GetComponent<AudioSource>())
            .Set("GlobalAudioLibrary", AudioLibrary)
            .Set("AudioMixer", mixer);

        bootstrapperObject.AddComponent<GameBootstrapper>()
            .Set("_curtainPrefab", CurtainPrefab.Create().GetComponent<LoadingCurtain>())
            .Set("_audioSourcesProvider", audioSources)
            .Set("_gameConfig", GameConfig);
    }

    private static void BuildCameraScene(bool withEventSystem)
    {
        GameObject cameraObject = new GameObject("Main Camera", typeof(Camera));
        cameraObject.AddComponent<CameraConstantWidth>();
        if (withEventSystem)
            new GameObject("EventSystem", typeof(EventSystem));
    }
}
