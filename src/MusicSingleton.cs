/*
 * Keeps one music player alive across scene loads, letting newer scenes switch its clip.
 */
using UnityEngine;

public class MusicSingleton : MonoBehaviour
{
	private static MusicSingleton instance;

	public static MusicSingleton Instance { get { return instance; } }
	void Awake()
	{
		if (instance != null && instance != this)
		{
			// Same clip means the music keeps playing without restarting.
			if (instance.audio.clip != audio.clip)
			{
				instance.audio.clip = audio.clip;
				instance.audio.volume = audio.volume;
				instance.audio.Play();
			}
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			audio.Play();
			DontDestroyOnLoad(gameObject);
		}
	}
	}
