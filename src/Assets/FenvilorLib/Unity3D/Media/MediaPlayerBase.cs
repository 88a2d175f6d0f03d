/*
 * Plays sound clips loaded from Resources under a sounds folder, through audio sources on a root
 * object. A line of clips plays one after another with 500 ms between them. A clip that cannot be
 * found throws FileNotFoundException before anything plays.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Media
{
    public class MediaPlayerBase
    {
        private const float PauseBetweenSounds = 0.5f;

        private readonly GameObject _root;
        private readonly string _soundsPath;
        private readonly List<AudioSource> _sources = new List<AudioSource>();

        public MediaPlayerBase(GameObject root, string soundsPath)
        {
            _root = root;
            _soundsPath = soundsPath;
        }

        public void PlaySound(string soundName)
        {
            PlaySoundsLine(soundName);
        }

        public void PlaySoundsLine(params string[] soundNames)
        {
            var clips = soundNames.Select(LoadClip).ToList();
            var delay = 0f;
            foreach (var clip in clips)
            {
                var source = _sources.FirstOrDefault(s => !s.isPlaying) ?? AddSource();
                source.clip = clip;
                source.PlayDelayed(delay);
                delay += clip.length + PauseBetweenSounds;
            }
        }

        public void StopAllSounds()
        {
            foreach (var source in _sources)
            {
                source.Stop();
            }
        }

        public TimeSpan GetSoundDuration(string soundName)
        {
            return TimeSpan.FromSeconds(LoadClip(soundName).length);
        }

        private AudioSource AddSource()
        {
            var source = _root.AddComponent<AudioSource>();
            _sources.Add(source);
            return source;
        }

        private AudioClip LoadClip(string soundName)
        {
            var clip = Resources.Load(_soundsPath + soundName) as AudioClip;
            if (clip == null)
            {
                throw new FileNotFoundException("Sound not found: " + soundName);
            }

            return clip;
        }
    }
}
