/*
 * Exitable state entered with a typed payload argument.
 */
namespace Assets.CodeBase.Infrastructure.States {
	public interface IPayloadState<TPayload> : IExitableState {
		void Enter(TPayload payload);
	}
}
