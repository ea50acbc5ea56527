/*
 * Voice types for dialog lines; pupil values are 1–3, teacher values 11–13.
 */
namespace Assets.CodeBase.Infrastructure.Services.DialogSystem {
	public enum ReplicSoundType {
		HappyPupil = 1,
		NormalPupil = 2,
		ThinkingPupil = 3,

		HappyTeacher = 11,
		NormalTeacher = 12,
		ThinkingTeacher = 13
	}
}
