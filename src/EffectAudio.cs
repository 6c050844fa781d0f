/*
 * Serializable inspector entry pairing a named sound clip with its playback volume, kept within 0
 * to 1.
 */
using UnityEngine;

[System.Serializable]
public class EffectAudio {
	public string name;
	public AudioClip clip;

	[Range(0.0f, 1f)]
	public float volume;

	[HideInInspector]
	public int playOncePerCount;
}
