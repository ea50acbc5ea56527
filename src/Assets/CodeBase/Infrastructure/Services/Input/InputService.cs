/*
 * Reads the Horizontal and Vertical axes from Unity's input manager as a Vector2, fresh on every
 * access.
 */
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.Services.Input
{
    public abstract class InputService : IInputService
    {
        private const string Horizontal = "Horizontal";
        private const string Vertical = "Vertical";

        public Vector2 Axis =>
            new Vector2(UnityEngine.Input.GetAxis(Horizontal), UnityEngine.Input.GetAxis(Vertical));
    }
}
