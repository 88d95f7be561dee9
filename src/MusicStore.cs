/*
 * Keeps one looping music AudioSource for the whole game and picks clips by name from `store`.
 * Static calls let other code play, stop, swap and fade the music through this single instance.
 * Every play or fade first checks the "MusicState" preference, and music is allowed only when it
 * is 0 or unset.
 */
using UnityEngine;

public class MusicStore : MonoBehaviour 
{
	public static MusicStore Instance = null;
	public AudioPack[] store;

	static bool	b_Playing;

	void Awake()
	{
		// A second MusicStore destroys its own game object, so the first one stays the only one in
		// use.
		if (Instance == null)
		{
			Instance			= this;

			if (Instance.audio == null)
				Instance.gameObject.AddComponent<AudioSource>();

			Instance.audio		.playOnAwake = false;
			// A panLevel of 0 makes the source fully 2D, so the music volume does not depend on
			// where the listener is.
			Instance.audio		.panLevel = 0;
			Instance.audio		.loop = true;
			// The first entry is the default clip, so `store` needs at least one element.
			Instance.audio		.clip = store[0].clip;
		}
		else
			Destroy				(gameObject);
	}

	void Update()
	{
	}

	public static void Toggle(bool b)
	{
		if (Instance == null)
			return;

		// Playback follows the stored preference: it stops only if something is playing, and it
		// plays when music is allowed.
		if(!CanPlay() && Instance.audio.isPlaying)
		{
			Instance.audio.Stop();
		}
		else if (CanPlay())
		{
			Instance.audio.Play();
		}
	}

	public static bool CanPlay()
	{
		return (PlayerPrefs.GetInt("MusicState", 0) == 0);
	}

	public static bool IsPlaying()
	{
		return Instance.audio.isPlaying;
	}

	public static void ChangeTo(string _str)
	{
		if (Instance.audio.isPlaying)
			Instance.audio.Stop();

		// The new clip is not started; callers follow with Play. A name that is not found sets the
		// clip to null.
		Instance.audio.clip		= Instance.getAudioClip(_str);
	}

	public static void Play()
	{
		if (CanPlay()) 
		{	
			if (!Instance.audio.isPlaying)
				Instance.audio.Play();
		}
		else
		{
			if (Instance.audio.isPlaying)
				Instance.audio.Stop();
		}
	}

	public static void Stop()
	{
		Instance.audio		.Stop();
	}

	public static void SetVolume(float _v)
	{
		Instance.audio		.volume = _v;
	}

	public static void doPitchDown()
	{
		if (CanPlay())
		{
			// iTween.AudioTo takes a volume, a pitch and a time: here volume 1, pitch 0.2 over 1
			// s; the other fades use volume 1 pitch 1 over 0.5 s, or volume 0 for the fade out.
			iTween			.AudioTo(Instance.gameObject, 1f, 0.2f, 1f);
		}
		else
		{
			Instance.audio.Stop();
		}
	}

	public static void doPitchUp()
	{
		if (CanPlay())
		{
			iTween			.AudioTo(Instance.gameObject, 1f, 1f, 0.5f);
		}
		else
		{
			Instance.audio.Stop();
		}
	}

	public static void doFadeOut()
	{
		if (CanPlay())
		{
			iTween			.AudioTo(Instance.gameObject, 0f, 1f, 0.5f);
		}
		else
		{
			Instance.audio.Stop();
		}
	}

	public static void doFadeIn()
	{
		if (CanPlay())
		{
			iTween			.AudioTo(Instance.gameObject, 1f, 1f, 0.5f);
		}
		else
		{
			Instance.audio.Stop();
		}
	}

	AudioClip getAudioClip(string audName)
	{
		for(int i = 0; i < store.Length; i++)
		{
			// The first clip whose name matches is used, so a repeated name is never reached.
			if(store[i].name == audName)
			{
				return store[i].clip;
			}
		}
		return null;
	}
	
}
