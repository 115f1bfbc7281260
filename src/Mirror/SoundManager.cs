using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DG.Tweening;
using UnityEngine;

namespace Mirror
{
	public class SoundManager : Singleton<SoundManager>
	{
		private readonly string BASE_PATH;

		private readonly float FADE_IN_DURATION;

		private readonly float FADE_OUT_DURATION;

		private readonly float POPUP_BGM_VOLUME;

		private int channelNumber;

		private AudioSource bgmASource;

		private AudioSource subBgmASource;

		private AudioSource loopSeASource;

		private List<SEChannel> seChannelList;

		private Dictionary<EnumDict.ACIndex, ClipData> clipList;

		private bool didSetAllClips;

		private EnumDict.ACIndex curBGMIndex;

		private EnumDict.ACIndex curSubBGMIndex;

		private EnumDict.ACIndex curLoopSEIndex;

		private float bgmVolume;

		private float seVolume;

		private bool seOn = true;

		private Tweener bgmTweener;

		private Tweener subBgmTweener;

		private Tweener loopSETweener;

		private void Awake() { }

		public void InitiateManager(int newChannelNumber = 0) { }

		private void DeleteAll() { }

		public void ResetTweener(Tweener target) { }

		public void OnDestroy() { }

		public void SetAllClips() { }

		public void FreeAllDynamicLoadClips() { }

		private void SetAllBGM() { }

		public void PlayMainBGM(EnumDict.ACIndex bgmIndex = EnumDict.ACIndex.None, bool fadeIn = false) { }

		public void PlaySubBGM(EnumDict.ACIndex bgmIndex = EnumDict.ACIndex.None) { }

		/// <summary>
		/// Defaults differ from PlayMainBGM: an omitted fadeIn is true here but false there.
		/// </summary>
		private void PlayBGM(EnumDict.ACIndex bgmIndex = EnumDict.ACIndex.None, bool sub = false, bool loop = true, bool fadeIn = true) { }

		private void _PlayBGM(EnumDict.ACIndex bgmIndex, bool sub, bool loop, bool fadeIn) { }

		/// <summary>
		/// An omitted fadeOut is true and an omitted callback is null, so a bare call fades with no
		/// callback.
		/// </summary>
		public void PauseBGM([Optional, DefaultParameterValue(true)] bool fadeOut, [Optional] System.Action callback) { }

		/// <summary>
		/// The flag keeps the name fadeOut here too; omitted, it is true.
		/// </summary>
		public void UnPauseBGM([Optional, DefaultParameterValue(true)] bool fadeOut) { }

		public void ResetBGM() { }

		public void StopBGM([Optional, DefaultParameterValue(true)] bool fadeOut, [Optional] System.Action callback) { }

		public void StopSubBGM([Optional, DefaultParameterValue(true)] bool fadeOut, [Optional] System.Action callback) { }

		/// <summary>
		/// An omitted sub is false, so a bare call addresses the main BGM rather than the sub one.
		/// </summary>
		private void _StopBGM([Optional, DefaultParameterValue(false)] bool sub, [Optional, DefaultParameterValue(true)] bool fadeOut, [Optional] System.Action callback) { }

		public void UpdateBGMVolume() { }

		/// <summary>
		/// Omitted, scale is 0.1f and delay is 1f.
		/// </summary>
		public void CalmDownBGM([Optional, DefaultParameterValue(0.1f)] float scale, [Optional, DefaultParameterValue(1f)] float delay) { }

		public void RestoreBGMVolume([Optional, DefaultParameterValue(1f)] float delay) { }

		public void PlaySubBGMFromFile(string filename) { }

		private void SetAllSE() { }

		/// <summary>
		/// Omitted, delay is 0 and playOnlyOne is false.
		/// </summary>
		public void PlaySE(EnumDict.ACIndex clipIndex, [Optional, DefaultParameterValue(0f)] float delay, [Optional, DefaultParameterValue(false)] bool playOnlyOne) { }

		public void PlayLoopingSE(EnumDict.ACIndex clipIndex) { }

		public void PlayLoopingSEFromFile(string filename) { }

		public void StopLoopingSE([Optional, DefaultParameterValue(false)] bool fadeOut) { }

		public void UpdateSEVolume() { }

		/// <summary>
		/// True once a SoundManager is in the scene.
		/// </summary>
		public static bool IsLoaded() { return Instance != null; }

		/// <summary>
		/// update applies the new volume to the playing BGM at once.
		/// </summary>
		public void SetBGMVolume(float volume, bool update)
		{
			bgmVolume = volume;
			if (update)
			{
				UpdateBGMVolume();
			}
		}

		public void RePlayBGM() { PlayMainBGM(curBGMIndex); }

		/// <summary>
		/// update applies the new volume to the playing SE at once.
		/// </summary>
		public void SetSeVolume(float volume, bool update)
		{
			seVolume = volume;
			if (update)
			{
				UpdateSEVolume();
			}
		}

		public float GetSeVolume() { return seVolume; }

		public void SetSEOn(bool on) { seOn = on; }
	}

	public class ClipData
	{
		private const float DEFAULT_CHECK_TIME_GAP = 0.05f;

		private readonly string BASE_PATH;

		public EnumDict.ACIndex clipIndex;

		public int priority;

		public float checkTimeGap;

		public bool dynamicLoad;

		public List<AudioClip> clipList;

		public List<string> clipFiles;

		public DateTime lastPlayTime;

		/// <summary>
		/// Because filenames is params, callers may list any number of file names, including none.
		/// </summary>
		public static ClipData Create(EnumDict.ACIndex _index, params string[] filenames) { return default; }

		public static ClipData Create(EnumDict.ACIndex _index, int _priority, float _checkTimeGap, bool _dynamicLoad, params string[] filenames) { return default; }

		public AudioClip GetClip() { return default; }

		public void LoadClip() { }

		public void ReloadClip(params string[] filenames) { }
	}
}
