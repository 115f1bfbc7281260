/*
 * Singleton exposing calls to start and stop background music and sound effects; every method body
 * is empty, so calls play nothing and change no state.
 */
using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// Plays the scenario's own audio clips.
    /// </summary>
    public class AudioManager : Singleton<AudioManager>
    {
        public void PlayBGM(AudioClip clip, bool loop, float volume, bool fadeIn)
        {
        }

        public void StopBGM()
        {
        }

        public void PlaySE(AudioClip clip, bool loop, Vector3 position)
        {
        }

        public void StopSE()
        {
        }
    }
}
