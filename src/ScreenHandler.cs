/*
 * Owns the table of game screens and switches between them. Awake registers the four screen
 * providers; each adds itself to GameScreens and hides its objects. SetScreen closes the current
 * screen, opens the new one with the shared sea background moved under it, and then tells the
 * active state, if it is a gameplay state, which screen was chosen. The active screen index is
 * saved and restored with player progress.
 */
using Assets.CodeBase.Data;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.PersistenceProgress;
using Assets.CodeBase.Infrastructure.States;
using System.Collections.Generic;
using UnityEngine;

public class ScreenHandler : MonoBehaviour, ISavedProgress
{
    [SerializeField]
    private Transform _seaBackgroundTransform;

    [field: SerializeField]
    public LaboratoryScreenProvider LaboratoryScreenProvider { get; private set; }

    [field: SerializeField]
    public HybrymiodatorScreenProvider HybrymiodatorScreenProvider { get; private set; }

    [field: SerializeField]
    public ParentAquariumScreenProvider ParentAquariumScreenProvider { get; private set; }

    [field: SerializeField]
    public ChildAquariumScreenProvider ChildAquariumScreenProvider { get; private set; }

    /// <summary>
    /// Each provider fills this through its Registry call. SetScreen throws for a type that was
    /// never registered.
    /// </summary>
    public Dictionary<ScreenType, ScreenProvider> GameScreens = new Dictionary<ScreenType, ScreenProvider>();

    private GameStateMachine _gameStateMachine;

    /// <summary>
    /// This is default(ScreenType) until the first SetScreen, which closes the provider registered
    /// under that value.
    /// </summary>
    public ScreenType ActiveScreenType { get; private set; }

    void Awake()
    {
        _gameStateMachine = AllServices.Container.Single<IRuntimeSceneProvider>().GameStateMachine;
        RegistryScreenProviders();
    }

    public void SetScreen(ScreenType screenType)
    {
        // Because the current screen closes first, choosing the screen that is already active
        // closes it and then reopens it.
        GameScreens[ActiveScreenType].CloseScreen();
        ActiveScreenType = screenType;
        GameScreens[ActiveScreenType].OpenScreen(_seaBackgroundTransform);

        // The state is told after the switch, so it sees the new screen already open. States that
        // are not IGameplayState get no notice.
        if (_gameStateMachine.ActiveState is IGameplayState state)
            state.ScreenEvent(screenType);
    }

    /// <summary>
    /// This int overload lets UI events pick a screen by its enum number.
    /// </summary>
    public void SetScreen(int screenTypeNum)
    {
        SetScreen((ScreenType)screenTypeNum);
    }

    public void UpdateProgress(PlayerProgress playerProgress)
    {
        playerProgress.ActiveScreenIndex = (int)ActiveScreenType;
    }

    public void LoadProgress(PlayerProgress playerProgress)
    {
        // Loading goes through SetScreen, so the current state also receives a screen event for
        // the restored screen.
        SetScreen(playerProgress.ActiveScreenIndex);
    }

    #region Private methods

    private void RegistryScreenProviders()
    {
        // Clearing first drops stale entries. The Init calls below then refill the table.
        GameScreens.Clear();

        LaboratoryScreenProvider.Init(this);
        HybrymiodatorScreenProvider.Init(this);
        ParentAquariumScreenProvider.Init(this);
        ChildAquariumScreenProvider.Init(this);
    }

    #endregion
}
