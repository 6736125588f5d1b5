/*
 * Plays a clip through the required AudioSource and gates it with an enabled flag: Play starts a
 * clip but pauses it at once while disabled, and Enable or Disable flips the flag and resumes or
 * pauses.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

namespace com.sytelor
{
	[RequireComponent(typeof(AudioSource))]
	[RequireComponent(typeof(AudioListener))]
	public class AudioManager : Singleton<AudioManager>
	{
		private AudioSource _audioSource;
		/// <summary>
		/// Starts false, so nothing is heard until Enable is called.
		/// </summary>
		private bool _enabled = false;

		private void Awake()
		{
			_audioSource = GetComponent<AudioSource>();
		}

		public void Play(AudioClip clip, bool loop = true)
		{
			_audioSource.clip = clip;
			_audioSource.loop = loop;
			_audioSource.Play();

			// The clip is still assigned and started while disabled, so a later Enable can resume
			// it.
			if (!_enabled)
			{
				Pause();
			}
		}

		public void Pause()
		{
			if (_audioSource.isPlaying)
			{
				_audioSource.Pause();
			}
		}

		public void Resume()
		{
			_audioSource.UnPause();
		}

		public void Stop()
		{
			_audioSource.Stop();
			// Clearing the clip lets UnloadUnusedAssets free it if nothing else references it.
			_audioSource.clip = null;
			Resources.UnloadUnusedAssets();
		}

		public void Disable()
		{
			_enabled = false;
			Pause();
		}

		public void Enable()
		{
			_enabled = true;
			Resume();
		}
	}
}
