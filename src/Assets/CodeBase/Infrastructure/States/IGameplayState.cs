/*
 * Gameplay state that reacts to screen events identified by ScreenType.
 */
namespace Assets.CodeBase.Infrastructure.States
{
    public interface IGameplayState
    {
        void ScreenEvent(ScreenType screenType);
    }
}
