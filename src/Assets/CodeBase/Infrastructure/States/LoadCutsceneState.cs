/*
 * Loads the cutscene scene. Once SceneLoader calls back, it hands the curtain to
 * IRuntimeSceneProvider and enters CutsceneState through the provider's state machine.
 */
using Assets.CodeBase.Infrastructure.AssetManagement;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Logic;

namespace Assets.CodeBase.Infrastructure.States
{
    public class LoadCutsceneState : IState, IExitableState
    {
        private SceneLoader _sceneLoader;
        private LoadingCurtain _curtain;

        public LoadCutsceneState(SceneLoader sceneLoader, LoadingCurtain curtain)
        {
            _sceneLoader = sceneLoader;
            _curtain = curtain;
        }

        public void Enter()
        {
            _sceneLoader.Load(SceneName.CutsceneScene, OnLoaded);
            // The curtain is hidden right after the load is requested, without waiting for
            // OnLoaded.
            _curtain.Hide();
        }

        public void Exit()
        {
        }

        private void OnLoaded()
        {
            AllServices.Container.Single<IRuntimeSceneProvider>().LoadingCurtain = _curtain;
            AllServices.Container.Single<IRuntimeSceneProvider>().GameStateMachine.Enter<CutsceneState>();
        }
    }
}
