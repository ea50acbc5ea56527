/*
 * Base state contract: every state can be exited.
 */
namespace Assets.CodeBase.Infrastructure.States {
	public interface IExitableState {
		void Exit();
	}
}
