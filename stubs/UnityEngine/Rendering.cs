// Stand-in for the Unity engine: camera, sprites, text meshes, fonts and canvas groups (nothing is drawn).
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private const float ScreenWidth = 1080f;
        private const float ScreenHeight = 1920f;

        public Color backgroundColor { get; set; }

        // The enabled camera of the running scene.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in SceneManager.objects)
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.isActiveAndEnabled) return camera;
                }
                return null;
            }
        }

        // World units are screen pixels and the camera looks at the screen's centre.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + position.x - ScreenWidth / 2f, p.y + position.y - ScreenHeight / 2f, p.z);
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Font : Object
    {
        public Font(string name) { this.name = name; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = string.Empty;
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
    }
}
