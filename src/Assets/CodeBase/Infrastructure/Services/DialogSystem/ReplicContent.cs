/*
 * Serializable data for one dialog line: its text, screen side, voice sound type and speaker
 * prefab.
 */
using System;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.Services.DialogSystem
{
    [Serializable]
    public struct ReplicContent
    {
        [TextArea(3, 20)]
        public String ReplicText;
        public ReplicSide Side;
        public ReplicSoundType SoundType;
        public DialogCharacter CharacterViewPrefab;
    }
}
