/*
 * Central scene object that holds the day number and coin balance and turns UI button presses into
 * state machine transitions. Awake takes the save service and state machine from the global
 * container, so those must be registered before it wakes. It also caches the ScreenHandler and
 * CommonUIProvider from its own GameObject. As saved progress, it writes and reads the day and
 * coins and refreshes the coin panels each time. The next-day flow shows a loading curtain, waits
 * until it stops playing, and then enters PrepareGameLoopState.
 */
using Assets.CodeBase;
using Assets.CodeBase.Data;
using Assets.CodeBase.Gameplay.Effects;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.Audio;
using Assets.CodeBase.Infrastructure.Services.PersistenceProgress;
using Assets.CodeBase.Infrastructure.Services.SaveLoad;
using Assets.CodeBase.Infrastructure.States;
using System;
using System.Collections;
using UnityEngine;

public class GameManager : MonoBehaviour, ISavedProgress
{
    [SerializeField]
    private DailyMusicComponent _dailyMusic;

    private ISaveLoadService _saveLoadService;
    private GameStateMachine _gameStateMachine;

    /// <summary>
    /// This is the starting balance before any progress is loaded; LoadProgress overwrites it.
    /// </summary>
    private int currentCoins = 150; // Special child value !!!

    public GameConfig GameConfig { get; private set; }
    public ScreenHandler ScreenHandler { get; private set; }
    public CommonUIProvider CommonUIProvider { get; private set; }

    /// <summary>
    /// Counts from 1. PlayDailyMusic subtracts one to get a track index, and EconomyService charges
    /// nothing while this is below 7.
    /// </summary>
    public int CurrentDayNum { get; private set; } = 1;

    public int CurrentCoins
    {
        get => currentCoins;
        private set
        {
            currentCoins = value;
        }
    }

    public bool IsTutorNeedNextDay { get; set; } = false;

    #region Private methods

    private void Awake()
    {
        _saveLoadService = AllServices.Container.Single<ISaveLoadService>();
        _gameStateMachine = AllServices.Container.Single<IRuntimeSceneProvider>().GameStateMachine;
        ScreenHandler = GetComponent<ScreenHandler>();
        CommonUIProvider = GetComponent<CommonUIProvider>();

        _dailyMusic.Init();
    }

    /// <summary>
    /// Caused by gate button
    /// </summary>
    public void ExitGame()
    {
        AllServices.Container.Single<IAudioManager>().PlayClickSound();
        Application.Quit();
    }

    #endregion

    #region Public methods

    public void SetGameConfig(GameConfig gameConfig) => GameConfig = gameConfig;

    public void UpdateProgress(PlayerProgress playerProgress)
    {
        // Both coin panels are refreshed before the values are copied into the save data.
        UpdateCoins();

        playerProgress.CurrentDayNum = CurrentDayNum;
        playerProgress.CurrentCoins = CurrentCoins;
    }

    public void LoadProgress(PlayerProgress playerProgress)
    {
        CurrentDayNum = playerProgress.CurrentDayNum;
        CurrentCoins = playerProgress.CurrentCoins;

        // The panels are refreshed after the fields are set, so they show the loaded balance.
        UpdateCoins();
    }

    public void ShowDayTitle() => CommonUIProvider.DayTitlePanel.ShowDayTitle(CurrentDayNum);

    public void ForceHideDayTitle() => CommonUIProvider.DayTitlePanel.ForceHideDayTitle();

    public void IncreaseDayNum() => CurrentDayNum++;

    /// <summary>
    /// Only the stored number changes here. EconomyService updates the panels and decides whether a
    /// purchase may happen.
    /// </summary>
    public void IncreaseCoinsValue(int deltaValue) => CurrentCoins += deltaValue;
    public void DecreaseCoinsValue(int deltaValue) => CurrentCoins -= deltaValue;

    //Start game
    public void OnHybrymedatorActivatedButtonPressed()
    {
        _gameStateMachine.Enter<HybrymedatorWorkState>();
    }

    public void OnExitFromHybrymedator()
    {
        // The screen switches first, so the outgoing state gets its ScreenEvent and FishSellState
        // starts with the child aquarium already open.
        AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler
            .SetScreen(ScreenType.ChildAquarium);
        AllServices.Container.Single<IRuntimeSceneProvider>().GameStateMachine.Enter<FishSellState>();
    }

    public void OnSendFishButtonPressed()
    {
        Debug.Log("Отбирается нужная рыба и отправляется в правый аквариум");
        AllServices.Container.Single<IAudioManager>().PlayClickSound();
        ScreenHandler.ChildAquariumScreenProvider.ChildHandler.SendValidFishesIntoCargo();
    }

    public void OnDayFinishButtonPressed()
    {
        AllServices.Container.Single<IAudioManager>().PlayClickSound();
        _gameStateMachine.Enter<SumUpDayState>();
    }

    public void OnNextDayButtonPressed()
    {
        AllServices.Container.Single<IAudioManager>().PlayClickSound();
        // Passing null delegates to the callback overload. For a call with no arguments, C#
        // prefers this parameterless overload over the one with an optional parameter.
        OnNextDayButtonPressed(null);
    }

    public void OnNextDayButtonPressed(Action onComplete = null)
    {
        // The curtain is shown first. The coroutine then checks IsPlaying every frame and only
        // continues once it is false.
        AllServices.Container.Single<IRuntimeSceneProvider>().LoadingCurtain.Show();

        IEnumerator LoadingCurtainPlaying()
        {
            yield return new WaitWhile(() => AllServices.Container.Single<IRuntimeSceneProvider>().LoadingCurtain.IsPlaying);
            // The callback runs before the state change, so its effects are in place when
            // PrepareGameLoopState is entered.
            onComplete?.Invoke();
            _gameStateMachine.Enter<PrepareGameLoopState>();
        }

        StartCoroutine(LoadingCurtainPlaying());
    }

    public void PlayDailyMusic()
    {
        // Day 1 maps to index 0.
        _dailyMusic.Play(CurrentDayNum - 1);
    }

    #endregion

    public void Cleanup()
    {
        ScreenHandler.ChildAquariumScreenProvider.ChildHandler.Cleanup();
    }

    void UpdateCoins()
    {
        AllServices.Container.Single<IEconomyService>().UpdateCoins();
    }
}
