// Stand-in for Unity's sound, animation and rendering components. There is no sound device nor
// renderer here: AudioSource.Play plays nothing, and the others only hold the values set on them.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;

        public void Play()
        {
        }
    }

    public class Animator : Component
    {
        public float speed = 1f;
    }

    public class Material : Object
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }
}
