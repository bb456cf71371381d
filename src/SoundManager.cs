using UnityEngine;

/// <summary>
/// Plays the AudioSource on the active object of the given name. A name with no active object,
/// or an object without an AudioSource, plays nothing.
/// </summary>
public static class SoundManager {

	static AudioSource lastSfx;

	static AudioSource Source (string name)
	{
		GameObject sound = GameObject.Find (name);
		return sound == null ? null : sound.GetComponent<AudioSource> ();
	}
	/// <summary>
	/// Music already playing (the "Bg" kept across level loads) is left alone, not restarted.
	/// </summary>
	public static void PlayMusic (string name)
	{
		AudioSource music = Source (name);
		if (music != null && !music.isPlaying)
			music.Play ();
	}
	public static void PlaySfx (string name)
	{
		AudioSource sfx = Source (name);
		if (sfx != null) {
			sfx.Play ();
			lastSfx = sfx;
		}
	}
	/// <summary>
	/// Stops the last sound effect that actually played.
	/// </summary>
	public static void StopSfx ()
	{
		if (lastSfx != null)
			lastSfx.Stop ();
	}
}
