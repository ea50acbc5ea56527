/*
 * Builds the GlobalAudioLibrary in code, with slots grouped by use: game-mode cells and areas, UI
 * and fish events, music tracks, and dialog voices. Single slots get one clip named after the
 * slot, and array slots get numbered clips from Clips. DailyMusicComponent cycles the ChillFish,
 * Gibromedator and ScienceRoom music slots, and the cutscene plays MainThemeMusic.
 */
using Assets.CodeBase.Infrastructure.Services.Audio;
using UnityEngine;

namespace Assets.Prefabs
{
    /// <summary>The GlobalAudioLibrary asset, with a blank named clip in every slot.</summary>
    public static class AudioLibraryAsset
    {
        public static GlobalAudioLibrary Create()
        {
            GlobalAudioLibrary library = ScriptableObject.CreateInstance<GlobalAudioLibrary>();
            library.name = "GlobalAudioLibrary";

            library.GM_SelectMaxCell = Clip("GM_SelectMaxCell");
            library.GM_SelectMiddleCell = Clip("GM_SelectMiddleCell");
            library.GM_SelectMinCell = Clip("GM_SelectMinCell");
            library.GM_BigTurnOnButton = Clip("GM_BigTurnOnButton");
            library.GM_SelectArea = Clip("GM_SelectArea");
            library.GM_DeselectArea = Clip("GM_DeselectArea");
            // Four sell tones, named GM_SellTone_1 to GM_SellTone_4.
            library.GM_SellTones = Clips("GM_SellTone", 4);

            library.UIButtonClick = Clip("UIButtonClick");
            library.OnAquaSelectedSound = Clip("OnAquaSelectedSound");
            library.FishFillChildAqua = Clip("FishFillChildAqua");
            library.FishGoToCargo = Clip("FishGoToCargo");
            library.FishSellFinally = Clip("FishSellFinally");

            library.ChillFishMusic = Clip("ChillFishMusic");
            library.GibromedatorMusic = Clip("GibromedatorMusic");
            library.ScienceRoomMusic = Clip("ScienceRoomMusic");
            library.MainThemeMusic = Clip("MainThemeMusic");
            library.SummerThemeMusic = Clip("SummerThemeMusic");

            library.StartDialogSound = Clip("StartDialogSound");
            // One voice array per speaker and mood: three clips for happy and normal, two for
            // thinking.
            library.PupilHappy = Clips("PupilHappy", 3);
            library.PupilNormal = Clips("PupilNormal", 3);
            library.PupilThinking = Clips("PupilThinking", 2);
            library.TeacherHappy = Clips("TeacherHappy", 3);
            library.TeacherNormal = Clips("TeacherNormal", 3);
            library.TeacherThinking = Clips("TeacherThinking", 2);

            return library;
        }

        /// <summary>
        /// Each call makes a new clip, so no two slots share an object.
        /// </summary>
        private static AudioClip Clip(string name) => new AudioClip { name = name };

        /// <summary>
        /// Names are 1-based: Clips("PupilHappy", 3) yields PupilHappy_1, PupilHappy_2 and
        /// PupilHappy_3. A count of 0 gives an empty array.
        /// </summary>
        private static AudioClip[] Clips(string name, int count)
        {
            AudioClip[] clips = new AudioClip[count];
            for (int i = 0; i < count; i++)
                clips[i] = Clip($"{name}_{i + 1}");

            return clips;
        }
    }
}
