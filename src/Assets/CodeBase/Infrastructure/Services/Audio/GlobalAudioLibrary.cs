/*
 * Holds every clip the audio code plays, grouped in the Inspector under headers: board sounds,
 * other interface and fish sounds, music, and dialog voices. AudioManager reads it through its
 * SoundLibrary property.
 */
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.Services.Audio
{
    [CreateAssetMenu(fileName = "GlobalAudioLibrary", menuName = "Configs/GlobalAudioLibrary", order = 0)]
    public class GlobalAudioLibrary: ScriptableObject
    {
        [Header("SOUNDS")]
        [Space]
        [Header("GM_Sounds")]
        public AudioClip GM_SelectMaxCell;
        public AudioClip GM_SelectMiddleCell;
        public AudioClip GM_SelectMinCell;
        public AudioClip GM_BigTurnOnButton;
        public AudioClip GM_SelectArea;
        public AudioClip GM_DeselectArea;
        /// <summary>
        /// AudioManager indexes this array by the sum of a cell's coordinates modulo its length, so
        /// it needs at least one clip.
        /// </summary>
        public AudioClip[] GM_SellTones;
        
        [Space]
        [Header("OtherSounds")]
        public AudioClip UIButtonClick;
        public AudioClip OnAquaSelectedSound;
        public AudioClip FishFillChildAqua;
        public AudioClip FishGoToCargo;
        public AudioClip FishSellFinally;
        
        
        [Space(20f)]
        [Header("//////////////////////////////////////////////////////////////////////////////")]
        [Header("MUSIC")]
        [Space]
        [Header("GameplayMusic")]
        public AudioClip ChillFishMusic;
        public AudioClip GibromedatorMusic;
        public AudioClip ScienceRoomMusic;
        [Header("CutsceneMusic")]
        public AudioClip MainThemeMusic;
        public AudioClip SummerThemeMusic;


        [Space(20f)]
        [Header("//////////////////////////////////////////////////////////////////////////////")]
        [Header("DIALOGS")]
        public AudioClip StartDialogSound;
        [Space]
        [Header("Pupil")]
        public AudioClip[] PupilHappy;
        public AudioClip[] PupilNormal;
        public AudioClip[] PupilThinking;
        [Header("Teacher")]
        public AudioClip[] TeacherHappy;
        public AudioClip[] TeacherNormal;
        public AudioClip[] TeacherThinking;
    }
}
