/*
 * Exposes the day title panel assigned in the Inspector to other code.
 */
using UnityEngine;

namespace Assets.CodeBase.Gameplay.Effects
{
    public class CommonUIProvider : MonoBehaviour
    {
        [field: SerializeField] public DayTitlePanel DayTitlePanel { get; private set; }
    }
}
