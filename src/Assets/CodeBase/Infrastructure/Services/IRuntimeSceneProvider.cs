/*
 * Service exposing scene-wide objects: a read-only GameStateMachine plus settable GameManager,
 * LoadingCurtain and Unity EventSystem references.
 */
using Assets.CodeBase.Infrastructure.States;
using Assets.CodeBase.Logic;
using UnityEngine.EventSystems;

namespace Assets.CodeBase.Infrastructure.Services
{
    public interface IRuntimeSceneProvider : IService
    {
        GameStateMachine GameStateMachine { get; }
        GameManager GameManager { get; set; }
        LoadingCurtain LoadingCurtain { get; set; }
        EventSystem EventSystem { get; set; }
    }
}
