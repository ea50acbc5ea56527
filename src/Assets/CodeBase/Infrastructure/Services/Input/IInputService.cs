/*
 * Input service exposing a single two-dimensional axis value.
 */
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.Services.Input
{
    public interface IInputService: IService
    {
        Vector2 Axis { get; }
    }
}
