// Stand-in for the Unity engine: audio sources and clips (nothing is heard; only the state is kept).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;
        public float time { get; set; }
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        // As in Unity, a disabled source or one on an inactive object does not play.
        public void Play()
        {
            if (isActiveAndEnabled) isPlaying = true;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (isActiveAndEnabled) isPlaying = true;
        }

        public void Stop() { isPlaying = false; }

        // Disabling a source (or its object) stops it, as in Unity.
        private void OnDisable() { isPlaying = false; }
    }
}
