using System;
using System.Collections.Generic;
using System.Linq;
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

		public SoundManager()
		{
			FADE_IN_DURATION = 1f;
			FADE_OUT_DURATION = 1f;
		}

		private void Awake()
		{
			InitiateManager(4);
			SetOptionVolumes();
		}

		/// <summary>
		/// Again once GameController.Awake has loaded the save.
		/// </summary>
		private void Start()
		{
			SetOptionVolumes();
		}

		/// <summary>
		/// The volumes of the saved options.
		/// </summary>
		private void SetOptionVolumes()
		{
			SetBGMVolume(UserData.Instance.userOption.bgmVolume, true);
			SetSeVolume(UserData.Instance.userOption.seVolume, true);
		}

		/// <summary>
		/// Creates the BGM, sub BGM and looping SE sources and newChannelNumber SE channels (0 keeps
		/// the current number), then knows the clips.
		/// </summary>
		public void InitiateManager(int newChannelNumber = 0)
		{
			if (newChannelNumber > 0)
			{
				channelNumber = newChannelNumber;
			}
			bgmASource = gameObject.AddComponent<AudioSource>();
			subBgmASource = gameObject.AddComponent<AudioSource>();
			loopSeASource = gameObject.AddComponent<AudioSource>();
			seChannelList = new List<SEChannel>();
			for (int i = 0; i < channelNumber; i++)
			{
				seChannelList.Add(new SEChannel { aSource = gameObject.AddComponent<AudioSource>() });
			}
			SetAllClips();
		}

		/// <summary>
		/// Tweens the source's volume to volume over duration.
		/// </summary>
		private Tweener FadeVolume(AudioSource source, float volume, float duration)
		{
			return DOTween.To(() => source.volume, v => source.volume = v, volume, duration);
		}

		private void DeleteAll() { }

		public void ResetTweener(Tweener target) { }

		public void OnDestroy() { }

		public void SetAllClips()
		{
			if (didSetAllClips)
			{
				return;
			}
			clipList = new Dictionary<EnumDict.ACIndex, ClipData>();
			SetAllBGM();
			SetAllSE();
			didSetAllClips = true;
		}

		public void FreeAllDynamicLoadClips() { }

		/// <summary>
		/// Each BGM from the file named after its index.
		/// </summary>
		private void SetAllBGM()
		{
			foreach (EnumDict.ACIndex index in Enum.GetValues(typeof(EnumDict.ACIndex)))
			{
				if (index >= EnumDict.ACIndex.BGM_NORMAL_BATTLE && index < EnumDict.ACIndex.SE_TAP_SOLDIER)
				{
					clipList[index] = ClipData.Create(index, index.ToString());
				}
			}
		}

		public void PlayMainBGM(EnumDict.ACIndex bgmIndex = EnumDict.ACIndex.None, bool fadeIn = false)
		{
			PlayBGM(bgmIndex, false, true, fadeIn);
		}

		public void PlaySubBGM(EnumDict.ACIndex bgmIndex = EnumDict.ACIndex.None)
		{
			PlayBGM(bgmIndex, true);
		}

		/// <summary>
		/// Defaults differ from PlayMainBGM: an omitted fadeIn is true here but false there.
		/// None plays the current one again; the BGM already playing goes on.
		/// </summary>
		private void PlayBGM(EnumDict.ACIndex bgmIndex = EnumDict.ACIndex.None, bool sub = false, bool loop = true, bool fadeIn = true)
		{
			EnumDict.ACIndex curIndex = sub ? curSubBGMIndex : curBGMIndex;
			if (bgmIndex == EnumDict.ACIndex.None)
			{
				bgmIndex = curIndex;
			}
			if (bgmIndex == EnumDict.ACIndex.None || (bgmIndex == curIndex && (sub ? subBgmASource : bgmASource).isPlaying))
			{
				return;
			}
			_PlayBGM(bgmIndex, sub, loop, fadeIn);
		}

		private void _PlayBGM(EnumDict.ACIndex bgmIndex, bool sub, bool loop, bool fadeIn)
		{
			AudioSource source = sub ? subBgmASource : bgmASource;
			(sub ? subBgmTweener : bgmTweener).Kill();
			source.clip = clipList[bgmIndex].GetClip();
			source.loop = loop;
			source.volume = fadeIn ? 0f : bgmVolume;
			source.Play();
			Tweener tweener = fadeIn ? FadeVolume(source, bgmVolume, FADE_IN_DURATION) : null;
			if (sub)
			{
				curSubBGMIndex = bgmIndex;
				subBgmTweener = tweener;
			}
			else
			{
				curBGMIndex = bgmIndex;
				bgmTweener = tweener;
			}
			Debug.Log("BGM " + bgmIndex + " vol " + bgmVolume);
		}

		/// <summary>
		/// An omitted fadeOut is true and an omitted callback is null, so a bare call fades with no
		/// callback.
		/// </summary>
		public void PauseBGM([Optional, DefaultParameterValue(true)] bool fadeOut, [Optional] System.Action callback)
		{
			bgmTweener.Kill();
			TweenCallback pause = () =>
			{
				bgmASource.Pause();
				callback?.Invoke();
			};
			if (fadeOut)
			{
				bgmTweener = FadeVolume(bgmASource, 0f, FADE_OUT_DURATION).OnComplete(pause);
			}
			else
			{
				pause();
			}
		}

		/// <summary>
		/// The flag keeps the name fadeOut here too; omitted, it is true.
		/// </summary>
		public void UnPauseBGM([Optional, DefaultParameterValue(true)] bool fadeOut)
		{
			bgmTweener.Kill();
			bgmASource.UnPause();
			bgmASource.volume = fadeOut ? 0f : bgmVolume;
			bgmTweener = fadeOut ? FadeVolume(bgmASource, bgmVolume, FADE_IN_DURATION) : null;
		}

		/// <summary>
		/// Stops the main BGM and plays it again from the start.
		/// </summary>
		public void ResetBGM()
		{
			EnumDict.ACIndex index = curBGMIndex;
			_StopBGM(false, false);
			PlayMainBGM(index);
		}

		public void StopBGM([Optional, DefaultParameterValue(true)] bool fadeOut, [Optional] System.Action callback)
		{
			_StopBGM(false, fadeOut, callback);
		}

		public void StopSubBGM([Optional, DefaultParameterValue(true)] bool fadeOut, [Optional] System.Action callback)
		{
			_StopBGM(true, fadeOut, callback);
		}

		/// <summary>
		/// An omitted sub is false, so a bare call addresses the main BGM rather than the sub one.
		/// </summary>
		private void _StopBGM([Optional, DefaultParameterValue(false)] bool sub, [Optional, DefaultParameterValue(true)] bool fadeOut, [Optional] System.Action callback)
		{
			AudioSource source = sub ? subBgmASource : bgmASource;
			(sub ? subBgmTweener : bgmTweener).Kill();
			TweenCallback stop = () =>
			{
				source.Stop();
				callback?.Invoke();
			};
			Tweener tweener = fadeOut ? FadeVolume(source, 0f, FADE_OUT_DURATION).OnComplete(stop) : null;
			if (sub)
			{
				curSubBGMIndex = EnumDict.ACIndex.None;
				subBgmTweener = tweener;
			}
			else
			{
				curBGMIndex = EnumDict.ACIndex.None;
				bgmTweener = tweener;
			}
			if (!fadeOut)
			{
				stop();
			}
		}

		public void UpdateBGMVolume()
		{
			bgmASource.volume = bgmVolume;
			subBgmASource.volume = bgmVolume;
		}

		/// <summary>
		/// Omitted, scale is 0.1f and delay is 1f.
		/// </summary>
		public void CalmDownBGM([Optional, DefaultParameterValue(0.1f)] float scale, [Optional, DefaultParameterValue(1f)] float delay) { }

		public void RestoreBGMVolume([Optional, DefaultParameterValue(1f)] float delay) { }

		public void PlaySubBGMFromFile(string filename) { }

		/// <summary>
		/// Each SE from the file named after its index. Its priority is its group (battle 2000s,
		/// menu 3000s, upgrade, skill, story, wind), so a battle SE gives way to the others.
		/// </summary>
		private void SetAllSE()
		{
			foreach (EnumDict.ACIndex index in Enum.GetValues(typeof(EnumDict.ACIndex)))
			{
				if (index >= EnumDict.ACIndex.SE_TAP_SOLDIER)
				{
					clipList[index] = ClipData.Create(index, (int)index / 1000, ClipData.DEFAULT_CHECK_TIME_GAP, false, index.ToString());
				}
			}
		}

		/// <summary>
		/// Omitted, delay is 0 and playOnlyOne is false.
		/// </summary>
		public void PlaySE(EnumDict.ACIndex clipIndex, [Optional, DefaultParameterValue(0f)] float delay, [Optional, DefaultParameterValue(false)] bool playOnlyOne)
		{
			if (!seOn)
			{
				return;
			}
			if (delay > 0f)
			{
				DOVirtual.DelayedCall(delay, () => PlaySE(clipIndex, 0f, playOnlyOne));
				return;
			}
			ClipData clipData = clipList[clipIndex];
			// The same SE again within its time gap is skipped.
			if ((DateTime.Now - clipData.lastPlayTime).TotalSeconds < clipData.checkTimeGap)
			{
				return;
			}
			if (playOnlyOne && seChannelList.Exists(c => c.clipIndex == clipIndex && c.aSource.isPlaying))
			{
				return;
			}
			// A free channel, else the one of the lowest priority unless this SE's is lower still.
			SEChannel channel = seChannelList.Find(c => !c.aSource.isPlaying) ?? seChannelList.OrderBy(c => c.priority).First();
			if (channel.aSource.isPlaying && channel.priority > clipData.priority)
			{
				return;
			}
			channel.priority = clipData.priority;
			channel.clipIndex = clipIndex;
			channel.aSource.clip = clipData.GetClip();
			channel.aSource.volume = seVolume;
			channel.aSource.Play();
			clipData.lastPlayTime = DateTime.Now;
			Debug.Log("SE " + clipIndex + " vol " + seVolume);
		}

		public void PlayLoopingSE(EnumDict.ACIndex clipIndex)
		{
			if (!seOn)
			{
				return;
			}
			loopSETweener.Kill();
			curLoopSEIndex = clipIndex;
			loopSeASource.clip = clipList[clipIndex].GetClip();
			loopSeASource.loop = true;
			loopSeASource.volume = seVolume;
			loopSeASource.Play();
			Debug.Log("SE " + clipIndex + " loop vol " + seVolume);
		}

		public void PlayLoopingSEFromFile(string filename) { }

		public void StopLoopingSE([Optional, DefaultParameterValue(false)] bool fadeOut)
		{
			loopSETweener.Kill();
			curLoopSEIndex = EnumDict.ACIndex.None;
			loopSETweener = fadeOut ? FadeVolume(loopSeASource, 0f, FADE_OUT_DURATION).OnComplete(loopSeASource.Stop) : null;
			if (!fadeOut)
			{
				loopSeASource.Stop();
			}
		}

		public void UpdateSEVolume()
		{
			foreach (SEChannel channel in seChannelList)
			{
				channel.aSource.volume = seVolume;
			}
			loopSeASource.volume = seVolume;
		}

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
		public const float DEFAULT_CHECK_TIME_GAP = 0.05f;

		private readonly string BASE_PATH;

		public EnumDict.ACIndex clipIndex;

		public int priority;

		public float checkTimeGap;

		public bool dynamicLoad;

		public List<AudioClip> clipList;

		public List<string> clipFiles;

		public DateTime lastPlayTime;

		public ClipData()
		{
			BASE_PATH = "Sounds/";
		}

		/// <summary>
		/// Because filenames is params, callers may list any number of file names, including none.
		/// </summary>
		public static ClipData Create(EnumDict.ACIndex _index, params string[] filenames)
		{
			return Create(_index, 0, DEFAULT_CHECK_TIME_GAP, false, filenames);
		}

		/// <summary>
		/// A clip that is not loaded dynamically is loaded at once; a dynamic one when it first plays.
		/// </summary>
		public static ClipData Create(EnumDict.ACIndex _index, int _priority, float _checkTimeGap, bool _dynamicLoad, params string[] filenames)
		{
			ClipData clipData = new ClipData
			{
				clipIndex = _index,
				priority = _priority,
				checkTimeGap = _checkTimeGap,
				dynamicLoad = _dynamicLoad,
				clipList = new List<AudioClip>(),
				clipFiles = new List<string>(filenames),
			};
			if (!_dynamicLoad)
			{
				clipData.LoadClip();
			}
			return clipData;
		}

		/// <summary>
		/// One of the clip's files at random, loaded first if it is not yet.
		/// </summary>
		public AudioClip GetClip()
		{
			if (clipList.Count == 0)
			{
				LoadClip();
			}
			return clipList.Count == 0 ? null : clipList[UnityEngine.Random.Range(0, clipList.Count)];
		}

		public void LoadClip()
		{
			clipList = clipFiles.Select(file => Resources.Load<AudioClip>(BASE_PATH + file)).ToList();
		}

		public void ReloadClip(params string[] filenames) { }
	}
}
