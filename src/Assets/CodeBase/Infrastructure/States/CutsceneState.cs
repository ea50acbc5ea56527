namespace Assets.CodeBase.Infrastructure.States
{
    public class CutsceneState : IState, IExitableState
    {
        public void Enter()
        {
            
        }

        public void Exit()
        {
            
        }
    }
}
