// Stand-in for the Unity engine: renderers, materials, textures and sound. The art and sound are
// missing, so textures and clips are blank named placeholders, and nothing is drawn or heard.
// The camera is a device and is not rebuilt: WebCamTexture is one stand-in camera with a blank feed.
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public readonly int width;
        public readonly int height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        private bool hasOwnMaterial;

        // The first read gives this renderer its own copy of the shared material, which then
        // stands as its sharedMaterial too.
        public Material material
        {
            get
            {
                if (!hasOwnMaterial)
                {
                    sharedMaterial = new Material { name = sharedMaterial.name + " (Instance)", mainTexture = sharedMaterial.mainTexture };
                    hasOwnMaterial = true;
                }
                return sharedMaterial;
            }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null && gameObject.activeInHierarchy;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        // A source whose object goes inactive stops.
        internal override void Activate(bool active)
        {
            isPlaying = isPlaying && active;
        }
    }

    public struct WebCamDevice
    {
        public string name;
    }

    public class WebCamTexture : Texture
    {
        public static WebCamDevice[] devices
        {
            get { return new[] { new WebCamDevice { name = "Stand-in rear camera" } }; }
        }

        public string deviceName;

        // Set by the start or a test, as turning the phone would.
        public int videoRotationAngle;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class GUITexture : Behaviour
    {
    }
}
