/*
 * Stand-in for Unity's AudioClip and AudioSource. A clip knows its length; a source "plays" by
 * printing the clip's name when it starts, after an optional delay counted in frame time.
 */
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(float length)
        {
            this.length = length;
        }

        public float length { get; private set; }
    }

    public class AudioSource : Behaviour
    {
        private float _delay;
        private float _playTime;
        private bool _waiting;

        public AudioClip clip;

        public bool isPlaying
        {
            get { return _waiting || _playTime > 0; }
        }

        public void Play()
        {
            PlayDelayed(0);
        }

        public void PlayDelayed(float delay)
        {
            _delay = delay;
            _waiting = true;
            if (delay <= 0) Begin();
        }

        public void Stop()
        {
            _waiting = false;
            _playTime = 0;
        }

        private void Begin()
        {
            _waiting = false;
            _playTime = clip.length;
            System.Console.WriteLine("[sound] " + clip.name);
        }

        private void Update()
        {
            if (_waiting)
            {
                _delay -= Time.deltaTime;
                if (_delay <= 0) Begin();
            }
            else if (_playTime > 0)
            {
                _playTime -= Time.deltaTime;
            }
        }
    }
}
