// Stand-in for the game engine (UnityEngine): sound. There is no sound device: a source keeps its
// clip and settings and playing sounds nothing; clips are blank placeholders of no length.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public bool mute { get; set; }

        public void Play() { }

        public void Stop() { }

        public void PlayOneShot(AudioClip clip) { }

        /// <summary>Plays the clip from a new object at the point, which goes when the clip has played.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            var source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
            Object.Destroy(go, clip.length);
        }
    }

    public class AudioListener : Behaviour
    {
    }
}
