/*
 * Exitable state entered without arguments, the payload-free counterpart of IPayloadState.
 */
namespace Assets.CodeBase.Infrastructure.States {
	public interface IState : IExitableState {
		void Enter();
	}
}
