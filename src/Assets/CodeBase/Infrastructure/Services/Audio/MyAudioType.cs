/*
 * Categories a clip is played under: music, sound effects or ambience.
 */
namespace Assets.CodeBase.Infrastructure.Services.Audio {
	public enum MyAudioType {
		Music,
		SFX,
		Ambience,
	}
}
