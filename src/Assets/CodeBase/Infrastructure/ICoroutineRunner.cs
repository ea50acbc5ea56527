/*
 * Lets code start coroutines through any object exposing MonoBehaviour-style StartCoroutine.
 */
using System.Collections;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure
{
    public interface ICoroutineRunner
    {
        Coroutine StartCoroutine(IEnumerator coroutine);
    }
}
