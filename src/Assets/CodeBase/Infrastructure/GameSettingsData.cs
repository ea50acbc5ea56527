/*
 * Serializable pair of music and sound volume values.
 */
using System;

namespace Assets.CodeBase.Infrastructure
{
    [Serializable]
    public struct GameSettingsData
    {
        public float MusicVolumeValue; 
        public float SoundVolumeValue;
    }
}
