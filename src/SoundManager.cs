/*
 * Singleton front for USoundManager that keeps three single-clip channels, background music, guide
 * voice and role voice, plus reference-counted ambient sounds. Each channel remembers its current
 * clip name. An empty name fades that clip out and forgets it when the fade ends, while a new name
 * stops the old clip at once and fades the new one in. Ambient sounds are counted per name, so
 * several callers can share one clip, which keeps playing until every request for it is removed.
 */
using System;
using UnityEngine;
using Dortanor;
using UnityEngine.Audio;
using System.Collections.Generic;

public class SoundManager : DortanorInstanceEasy<SoundManager>
{
	private float bgSoundFadeTime = 1f;
	private float fadeTime = 0.5f;
	private string guideAudioName = string.Empty;
	private float roleFadeTime = 0.5f;
	private string roleAudio = string.Empty;
	private Dictionary<string, int> stuffAudioDic = new Dictionary<string, int>();
	private string bgSoundName;
	/// <summary>
	/// 播放背景音乐，如果soundName为空字符串或者为null,则关闭背景音乐
	/// </summary>
	public void PlayBgSound(string soundName)
	{
		if(string.IsNullOrEmpty(soundName))
		{
			if(!string.IsNullOrEmpty(bgSoundName))
			{
				USoundManager.FadeOut(bgSoundName, bgSoundFadeTime,() => {
					bgSoundName = "";
				});
			}
		}
		else
		{
			if(!string.IsNullOrEmpty(bgSoundName))
			{
				// Passing the clip that is already current stops it and fades it in again.
				USoundManager.Stop(bgSoundName);
			}
			USoundManager.FadeIn(soundName, bgSoundFadeTime);
			bgSoundName = soundName;
		}
	}

	/// <summary>
	/// 播放提示性语音，如果soundName为空字符串或者为null,则关闭提示性语音
	/// </summary>
	public void PlayGuideSound(string soundName)
	{
		if (string.IsNullOrEmpty(soundName))
		{
			if (!string.IsNullOrEmpty(guideAudioName))
			{
				USoundManager.FadeOut(guideAudioName, fadeTime, () => { guideAudioName = ""; });
			}
		}
		else
		{
			if (!string.IsNullOrEmpty(guideAudioName))
				USoundManager.Stop(guideAudioName);

			USoundManager.FadeIn(soundName, fadeTime);
			guideAudioName = soundName;
		}
    }

	/// <summary>
	/// 播放角色说话的语音，如果soundName为空字符串或者为null,则关闭角色语音
	/// </summary>
	public void PlayRoleAudio(string soundName)
	{
		if (string.IsNullOrEmpty(soundName))
		{
			if (!string.IsNullOrEmpty(roleAudio))
			{

				USoundManager.FadeOut(roleAudio, roleFadeTime, () => { roleAudio = ""; });
			}
		}
		else
		{
			if (!string.IsNullOrEmpty(roleAudio))
				USoundManager.Stop(roleAudio);

			USoundManager.FadeIn(soundName, roleFadeTime);

			roleAudio = soundName;
		}
	}

	/// <summary>
	/// Drops all counts without stopping any clip, unlike RemoveAllStuffAudio.
	/// </summary>
	public void ClearStuffAudioDic()
	{
		stuffAudioDic.Clear();
	}
	
	/// <summary>
	/// 播放环境语音
	/// </summary>
	public void PlayStuffAudio(string audioName)
	{
		if(string.IsNullOrEmpty(audioName)) return;

		if(stuffAudioDic.ContainsKey(audioName)) {
			stuffAudioDic[audioName]++;
		}
		else
			stuffAudioDic.Add(audioName, 1);
	
		bool isPlaying  = USoundManager.IsPlaying(audioName);
		// A clip already playing is not restarted; only its count rises.
		if(!isPlaying) 
			USoundManager.Play(audioName);

	}
	/// <summary>
	/// 停止环境语音
	/// </summary>
	public void RemoveStuffAudio(string audioName) {
		if(string.IsNullOrEmpty(audioName)) return;

		int count;
		if(!stuffAudioDic.TryGetValue(audioName, out count)) return;
		count--;
		// After two PlayStuffAudio calls for one name, the first removal leaves a count of 1 and
		// the clip playing; the second removes the entry and stops it.
		if(count <= 0) {
			stuffAudioDic.Remove(audioName);
			bool isPlaying  = USoundManager.IsPlaying(audioName);
			if(isPlaying) 
				USoundManager.Stop(audioName);
		}
		else 
			stuffAudioDic[audioName] = count;
	}

	public void RemoveAllStuffAudio() {
		if(stuffAudioDic == null || stuffAudioDic.Count <= 0) return;

		foreach(var audioName in stuffAudioDic.Keys) {
			bool isPlaying  = USoundManager.IsPlaying(audioName);
			if(isPlaying) 
				USoundManager.Stop(audioName);
		}
		stuffAudioDic.Clear();
	}

}
