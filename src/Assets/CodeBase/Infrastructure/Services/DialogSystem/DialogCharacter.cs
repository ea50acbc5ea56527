/*
 * Marks a speaker view that DialogManager instantiates and destroys for each replica.
 */
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.Services.DialogSystem
{
    public class DialogCharacter : MonoBehaviour
    {
    }
}
