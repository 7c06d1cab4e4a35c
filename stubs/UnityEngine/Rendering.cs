// Part of the engine stand-in: stands in for Unity's cameras, renderers, audio, animator and
// particle systems. Nothing is drawn or heard; calls are recorded.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Orthographic, on a 1280 x 720 screen, looking along +z.
    /// </summary>
    public class Camera : Behaviour
    {
        float _orthographicSize = 5f;

        public static Camera[] allCameras
        {
            get
            {
                List<Camera> cameras = new List<Camera>();
                foreach (GameObject go in Lifecycle.SceneObjects)
                {
                    if (!go._destroyed && go.activeInHierarchy)
                    {
                        Camera camera = go.GetComponent<Camera>();
                        if (camera != null && camera.enabled)
                        {
                            cameras.Add(camera);
                        }
                    }
                }
                return cameras.ToArray();
            }
        }

        public float orthographicSize
        {
            get { return _orthographicSize; }
            set { _orthographicSize = value; }
        }

        public Rect pixelRect
        {
            get { return new Rect(0, 0, Screen.width, Screen.height); }
        }

        float HalfWidth
        {
            get { return _orthographicSize * Screen.width / Screen.height; }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 cam = transform.position;
            float w = Screen.width / 2f;
            float h = Screen.height / 2f;
            return new Vector3((position.x - cam.x) / HalfWidth * w + w, (position.y - cam.y) / _orthographicSize * h + h, position.z - cam.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 cam = transform.position;
            float w = Screen.width / 2f;
            float h = Screen.height / 2f;
            return new Vector3((position.x - w) / w * HalfWidth + cam.x, (position.y - h) / h * _orthographicSize + cam.y, position.z + cam.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), Vector3.forward);
        }
    }

    public class Renderer : Component
    {
        Material _material;
        bool _enabled = true;
        string _sortingLayerName = "Default";

        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public string sortingLayerName
        {
            get { return _sortingLayerName; }
            set { _sortingLayerName = value; }
        }

        public Material material
        {
            get
            {
                if (_material == null)
                {
                    _material = new Material();
                }
                return _material;
            }
            set { _material = value; }
        }

        /// <summary>
        /// A copied renderer gets its own copy of the material, as Unity's material property does.
        /// </summary>
        internal void OwnMaterial()
        {
            if (_material != null)
            {
                _material = new Material(_material);
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        Sprite _sprite;

        public Sprite sprite
        {
            get { return _sprite; }
            set { _sprite = value; }
        }
    }

    public class AudioSource : Behaviour
    {
        AudioClip _clip;
        float _volume = 1f;
        [NonSerialized] int _playCount;
        [NonSerialized] bool _isPlaying;

        public AudioClip clip
        {
            get { return _clip; }
            set { _clip = value; }
        }

        public float volume
        {
            get { return _volume; }
            set { _volume = Mathf.Clamp01(value); }
        }

        public bool isPlaying
        {
            get { return _isPlaying; }
        }

        /// <summary>
        /// How many times Play was called.
        /// </summary>
        public int PlayCount
        {
            get { return _playCount; }
        }

        public void Play()
        {
            _playCount++;
            _isPlaying = true;
        }

        public void Stop()
        {
            _isPlaying = false;
        }
    }

    public class Animator : Behaviour
    {
        [NonSerialized] string _lastPlayedState;

        /// <summary>
        /// The state last asked for by Play.
        /// </summary>
        public string LastPlayedState
        {
            get { return _lastPlayedState; }
        }

        public void Play(string stateName)
        {
            _lastPlayedState = stateName;
        }
    }

    /// <summary>
    /// Playing, it holds one particle; stopped, none.
    /// </summary>
    public class ParticleSystem : Component
    {
        [NonSerialized] int _playCount;
        [NonSerialized] bool _isPlaying;

        public bool isPlaying
        {
            get { return _isPlaying; }
        }

        public int particleCount
        {
            get { return _isPlaying ? 1 : 0; }
        }

        /// <summary>
        /// How many times Play was called.
        /// </summary>
        public int PlayCount
        {
            get { return _playCount; }
        }

        public void Play()
        {
            _playCount++;
            _isPlaying = true;
        }

        public void Stop()
        {
            _isPlaying = false;
        }
    }

    public class Canvas : Behaviour
    {
    }
}
