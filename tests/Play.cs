using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Plays the game through the host's scene builders and commands, from a clean PlayerPrefs.
    /// </summary>
    public abstract class Play
    {
        protected readonly Player player = new Player();

        static Play()
        {
            Scenes.Register();
        }

        protected Play()
        {
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1f;
            Input.Touches.Clear();
            Input.Axes.Clear();
            Input.gyro.rotationRateUnbiased = Vector3.zero;
            Application.HasQuit = false;
        }

        /// <summary>Loads a scene and runs its first frames.</summary>
        protected void Load(string scene, float seconds = 0.1f)
        {
            SceneManager.LoadScene(scene);
            player.Frames(seconds);
        }

        protected static GameObject Find(string name)
        {
            return SceneManager.Objects.First(go => go.name == name);
        }

        protected static T Find<T>(string name) where T : Component
        {
            return Find(name).GetComponent<T>();
        }

        /// <summary>Screen pixel of colour zone i of an arena with that many sides.</summary>
        protected static Vector2 Zone(int sides, int i)
        {
            float angle = (90f + i * 360f / sides) * Mathf.Deg2Rad;
            return new Vector2(540f + 500f * Mathf.Cos(angle), 960f + 500f * Mathf.Sin(angle));
        }
    }
}
