using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            Scenes.Register();
            // Saved progress stays in the folder the game is started from, as on a phone it stays on the phone.
            PlayerPrefs.File = Path.GetFullPath("PlayerPrefs.txt");
            SceneManager.LoadScene("Intro");
            new Player().Run(Console.In, Console.Out);
        }
    }

    /// <summary>
    /// The player's side of the phone: reads one command a line, runs frames and prints what
    /// changes (scene loads, opened addresses, quit) and, on `show`, the screen.
    /// </summary>
    public class Player
    {
        private static Player current;
        private static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        private string scene;
        private GameObject sceneFirst;
        private bool quitShown;

        static Player()
        {
            Application.URLOpened += url => current?.Output.WriteLine("open " + url);
        }

        public Player(TextWriter output = null)
        {
            Output = output ?? TextWriter.Null;
            current = this;
        }

        public TextWriter Output { get; set; }

        public void Run(TextReader input, TextWriter output)
        {
            Output = output;
            string line;
            while (!Application.HasQuit && (line = input.ReadLine()) != null)
            {
                Command(line);
            }
        }

        /// <summary>Runs one command line; prints a one-line error for a wrong one.</summary>
        public void Command(string line)
        {
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) return;
            var args = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (words[0])
                {
                    case "wait": Wait(Number(args[1])); break;
                    case "show": Show(); break;
                    case "click": Click(args[1]); break;
                    case "type": Type(args[1], words.Length > 2 ? words[2] : ""); break;
                    case "slide": Slide(args[1], Number(args[2])); break;
                    case "touch":
                        if (args.Length < 4 || args.Length % 2 != 0) throw new FormatException();
                        var fingers = new Vector2[(args.Length - 2) / 2];
                        for (int i = 0; i < fingers.Length; i++)
                        {
                            fingers[i] = new Vector2(Number(args[1 + 2 * i]), Number(args[2 + 2 * i]));
                        }
                        Touch(Number(args[args.Length - 1]), fingers);
                        break;
                    case "key": Key(args[1]); break;
                    case "axis": Axis(args[1], Number(args[2])); break;
                    case "tilt": Tilt(Number(args[1]), Number(args[2])); break;
                    default: Error("unknown command: " + words[0]); break;
                }
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
            {
                Error("bad arguments: " + line.Trim());
            }
            ReportQuit();
        }

        /// <summary>One frame; prints a scene load (a reload too) or the quit it caused.</summary>
        public void Step()
        {
            Host.Step();
            // A reload (Restart) has the same name but new objects.
            var first = SceneManager.Objects.Count > 0 ? SceneManager.Objects[0] : null;
            if (SceneManager.ActiveScene != scene || first != sceneFirst)
            {
                scene = SceneManager.ActiveScene;
                sceneFirst = first;
                Output.WriteLine("scene " + scene);
            }
            ReportQuit();
        }

        private void ReportQuit()
        {
            if (Application.HasQuit && !quitShown)
            {
                quitShown = true;
                Output.WriteLine("quit");
            }
        }

        /// <summary>Runs that many seconds of 60 fps frames (stops early if the game quits).</summary>
        public void Frames(float seconds)
        {
            int count = (int)Math.Round(seconds * 60f);
            for (int i = 0; i < count && !Application.HasQuit; i++)
            {
                Step();
            }
        }

        public void Wait(float seconds)
        {
            Frames(seconds);
        }

        /// <summary>Presses a button; as on a phone, a tap takes a frame.</summary>
        public bool Click(string name)
        {
            var button = Find<Button>(name);
            if (button == null) return false;
            button.onClick.Invoke();
            Step();
            return true;
        }

        public bool Type(string name, string text)
        {
            var field = Find<InputField>(name);
            if (field == null) return false;
            field.text = text;
            return true;
        }

        public bool Slide(string name, float value)
        {
            var slider = Find<Slider>(name);
            if (slider == null) return false;
            slider.value = value;
            return true;
        }

        /// <summary>
        /// One finger per position (screen pixels, origin bottom-left) held for that many seconds:
        /// Began on the first frame, Stationary, Ended on the last, then lifted.
        /// </summary>
        public void Touch(float seconds, params Vector2[] fingers)
        {
            int count = Math.Max(2, (int)Math.Round(seconds * 60f));
            for (int frame = 0; frame < count && !Application.HasQuit; frame++)
            {
                var phase = frame == 0 ? TouchPhase.Began : frame == count - 1 ? TouchPhase.Ended : TouchPhase.Stationary;
                Input.Touches.Clear();
                for (int i = 0; i < fingers.Length; i++)
                {
                    Input.Touches.Add(new UnityEngine.Touch { fingerId = i, position = fingers[i], phase = phase });
                }
                Step();
            }
            Input.Touches.Clear();
        }

        /// <summary>Releases a key (the phone's back button is Escape) and runs one frame.</summary>
        public bool Key(string name)
        {
            if (!Enum.TryParse(name, out KeyCode key))
            {
                Error("unknown key: " + name);
                return false;
            }
            Input.KeysUp.Add(key);
            Step();
            return true;
        }

        public void Axis(string name, float value)
        {
            Input.Axes[name] = value;
        }

        public void Tilt(float x, float y)
        {
            Input.gyro.rotationRateUnbiased = new Vector3(x, y, 0f);
        }

        /// <summary>Prints every object on screen as a tree, with what it shows.</summary>
        public void Show()
        {
            var children = new Dictionary<Transform, List<GameObject>>();
            var roots = new List<GameObject>();
            foreach (var go in SceneManager.Objects)
            {
                var parent = go.transform.parent;
                if (parent == null)
                {
                    roots.Add(go);
                    continue;
                }
                if (!children.TryGetValue(parent, out var list)) children[parent] = list = new List<GameObject>();
                list.Add(go);
            }
            foreach (var go in roots) Show(go, 0, children);
        }

        private void Show(GameObject go, int depth, Dictionary<Transform, List<GameObject>> children)
        {
            if (!go.activeInHierarchy) return;
            Output.WriteLine(new string(' ', depth * 2) + go.name + Describe(go));
            if (children.TryGetValue(go.transform, out var list))
            {
                foreach (var child in list) Show(child, depth + 1, children);
            }
        }

        private static string Describe(GameObject go)
        {
            var s = new StringBuilder();
            if (go.GetComponent<Button>() is Button button && button.enabled) s.Append(" button");
            if (go.GetComponent<Camera>() is Camera camera) s.Append(" bg=" + Colour(camera.backgroundColor));
            if (go.GetComponent<Text>() is Text text && text.enabled)
            {
                s.Append(" text=\"" + text.text + "\"");
                if (text.color.a < 1f) s.Append(" alpha=" + Num(text.color.a));
            }
            if (go.GetComponent<Image>() is Image image && image.enabled)
            {
                var sprite = image.overrideSprite ?? image.sprite;
                if (sprite != null) s.Append(" sprite=" + sprite.name);
                if (image.color != Color.white) s.Append(" color=" + Colour(image.color));
                if (image.fillAmount < 1f) s.Append(" fill=" + Num(image.fillAmount));
            }
            if (go.GetComponent<SpriteRenderer>() is SpriteRenderer renderer && renderer.enabled)
            {
                if (renderer.sprite != null) s.Append(" sprite=" + renderer.sprite.name);
                if (renderer.color != Color.white) s.Append(" color=" + Colour(renderer.color));
            }
            if (go.GetComponent<TextMesh>() is TextMesh mesh && !string.IsNullOrEmpty(mesh.text)) s.Append(" text=\"" + mesh.text + "\"");
            if (go.GetComponent<CanvasGroup>() is CanvasGroup group) s.Append(" alpha=" + Num(group.alpha));
            if (go.GetComponent<Animator>() is Animator animator && animator.enabled) s.Append(" state=" + animator.CurrentState);
            if (go.GetComponent<Slider>() is Slider slider) s.Append(" value=" + Num(slider.value));
            if (go.GetComponent<InputField>() is InputField field) s.Append(" input=\"" + field.text + "\"");
            if (go.GetComponent<AudioSource>() is AudioSource source)
            {
                s.Append(" audio=" + (source.clip != null ? source.clip.name : "none") + " vol=" + Num(source.volume));
                if (!source.enabled) s.Append(" off");
                else if (source.isPlaying) s.Append(" playing");
            }
            if (go.GetComponent<Point>() != null || go.GetComponent<Wind>() != null || go.GetComponent<Background>() != null || go.GetComponent<PointLimit>() != null || go.name == "Edge")
            {
                s.Append(" pos=(" + Num(go.transform.position.x) + "," + Num(go.transform.position.y) + ")");
            }
            var anchored = ((RectTransform)go.transform).anchoredPosition;
            if (anchored != Vector2.zero) s.Append(" anchored=(" + Num(anchored.x) + "," + Num(anchored.y) + ")");
            return s.ToString();
        }

        private static string Colour(Color c)
        {
            return "(" + Num(c.r) + "," + Num(c.g) + "," + Num(c.b) + "," + Num(c.a) + ")";
        }

        private static string Num(float value)
        {
            return (Math.Round(value, 2) + 0.0).ToString("0.##", inv);
        }

        private static float Number(string text)
        {
            return float.Parse(text, NumberStyles.Float, inv);
        }

        /// <summary>The active, enabled component T on an object of that name, or null (with an error line).</summary>
        private T Find<T>(string name) where T : Behaviour
        {
            foreach (var go in SceneManager.Objects)
            {
                if (go.name == name && go.activeInHierarchy && go.GetComponent<T>() is T found && found.enabled) return found;
            }
            Error("no active " + typeof(T).Name + " named " + name);
            return null;
        }

        private void Error(string message)
        {
            Output.WriteLine("error: " + message);
        }
    }
}
