using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        private static readonly string[] polygonNames = { "Triangle", "Pentagon", "Heptagon", "Circle" };
        private static readonly int[] sides = { 3, 5, 7 };

        private static readonly string[][] tutorialTexts =
        {
            new[] { "Touch a colour zone: its wind colours the points.", "색 영역을 터치하면 바람이 점을 칠해요." },
            new[] { "Two winds meeting at the centre merge.", "중앙에서 만난 두 바람은 합쳐져요." },
            new[] { "Spend score on the circle wind.", "점수로 원형 바람을 쏘세요." },
            new[] { "Colour gold points to earn gold.", "금색 점을 칠해 골드를 모으세요." },
        };

        /// <summary>Direction of side i of an n-gon, in degrees.</summary>
        private static float Side(int i, int n)
        {
            return 90f + i * 360f / n;
        }

        public static void Game()
        {
            MainCamera();
            Languages();
            var sound = Sounds();

            // UI: AudioManager, PanelManager and MainUI read each other with GetComponent.
            var ui = Obj("UI");
            var audio = ui.Add<AudioManager>();
            var panels = ui.Add<PanelManager>();
            var mainUI = ui.Add<MainUI>();
            Set(audio, "sound", Audio("Sound", ui, "hit"));
            Set(audio, "clear", Audio("Clear", ui, "clear"));
            Set(audio, "gameOver", Audio("GameOverSound", ui, "gameOver"));
            Set(audio, "gameOverShow", Audio("GameOverShow", ui, "gameOverShow"));
            Set(audio, "gold", Audio("GoldSound", ui, "gold"));
            Set(audio, "interval", 0.1f);
            mainUI.sfx = new AudioClip("button");
            mainUI.audioSource = Audio("ButtonSound", ui, "button");
            mainUI.audio = sound.backAudio;

            var score = Label("Score", ui, "0");
            var inGame = Obj("InGameUI", ui);
            var joy = Obj("JoyStick", inGame);
            var left = Stick("LeftStick", joy, -340f);
            var right = Stick("RightStick", joy, 340f);
            var blocker = Obj("CircleWindButton", inGame).At(new Vector2(0f, -810f)).Tagged("CircleWindButton", 0);
            var circleWind = Btn("CircleWind", inGame);
            var circleWindUI = circleWind.Add<CircleWindUI>();
            Set(circleWindUI, "require", Label("Require", circleWind, ""));
            Set(circleWindUI, "cooldownImage", Img("Cooldown", circleWind, "cooldown"));
            On(circleWind, circleWindUI.Fire);
            Btn("Pause", inGame, mainUI.OnPauseButtonClick);
            mainUI.joyStick = joy;
            mainUI.circleWindButton = Circle(blocker, 80f, true);

            var play = Obj("PlayPanel", ui);
            var goldText = Label("Gold", play, "0");
            var kan = Obj("ItemKan", play);
            var kanManager = kan.Add<ItemKanManager>();
            Set(kanManager, "items", new[] { Img("Kan1", kan), Img("Kan2", kan), Img("Kan3", kan) });
            Set(kanManager, "itemSprites", Sprites("item", 6));
            var wave = Img("Wave", play, "wave", Color.clear);
            wave.rectTransform.anchoredPosition = new Vector2(-1081f, 0f);
            var waveNum = Label("WaveNum", wave.gameObject, "");
            waveNum.color = Color.clear;
            var newRecord = Img("NewRecord", play, "newRecord").gameObject.Add<Animator>();
            newRecord.AddState("Hide", 1f);
            newRecord.AddState("Show", 1f);
            newRecord.AddTransition("isShowNR", true, "Show");
            newRecord.AddTransition("isShowNR", false, "Hide");

            var pause = Obj("PausePanel", ui);
            Btn("Resume", pause, mainUI.OnPausePanelClick);
            Btn("PauseRestart", pause, mainUI.OnPauseRestartButtonClick);
            Btn("PauseBack", pause, mainUI.OnPauseBackButtonClick);
            var bgm = Btn("BGM", pause);
            On(bgm, mainUI.OnBGM_ButtonClick, Toggle<change4>(bgm, "bgm").BGM_Button);
            var sfx = Btn("SFX", pause);
            On(sfx, mainUI.OnSFX_ButtonClick, audio.sFxSound, Toggle<change>(sfx, "sfx").SFXStickButton);
            var stick = Btn("JoystickToggle", pause);
            On(stick, mainUI.OnjoyStick, Toggle<change3>(stick, "joystick").joyStickButton);
            var visual = Btn("VisualFX", pause);
            On(visual, mainUI.OnVisualButtonClick, Toggle<change2>(visual, "visualFX").visualButton);

            var over = Obj("GameOverPanel", ui);
            var finalScore = Label("FinalScore", over, "0");
            var bestScore = Label("BestScore", over, "0");
            panels.Area_t = Img("TriangleArea", over, "triangleArea").gameObject.Off();
            panels.Area_p = Img("PentagonArea", over, "pentagonArea").gameObject.Off();
            panels.Area_h = Img("HeptagonArea", over, "heptagonArea").gameObject.Off();
            panels.Area_c = Img("CircleArea", over, "circleArea").gameObject.Off();
            Btn("Restart", over, mainUI.OnRestartButtonClick);
            Btn("OverBack", over, mainUI.OnOverBackButton);

            var popup = Obj("PopupPanel", ui);
            Label("PopupText", popup, "");
            var fade = FadeImage(ui);

            panels.Play = play;
            panels.Pause = pause.Off();
            panels.GameOver = over.Off();
            panels.Popup = popup.Off();
            panels._UI = inGame;
            panels._Scoreboard = score.gameObject;

            // Managers that others read in Awake/OnEnable; never deactivated.
            var managers = Obj("GameManager");
            managers.Add<ItemManager>();
            managers.Add<GoldManager>().goldText = goldText;
            var points = managers.Add<PointManager>();
            var board = managers.Add<Scoreboard>();
            Set(board, "scoreText", score);
            Set(board, "finalScoreText", finalScore);
            Set(board, "bestScoreText", bestScore);
            Set(board, "gameOverDelay", 1f);

            var arena = Obj("Objects");
            panels._Object = arena;
            Arena(arena, out var polygons, out var animators, out var pointPositions, out var windPositions);
            Set(points, "point", new Sprite("point"));
            Set(points, "neonPoint", new Sprite("neonPoint"));
            Set(points, "visualOffNeonPoint", new Sprite("visualOffNeonPoint"));
            Set(points, "script", panels);
            Set(points, "recoverSpeed", 0.2f);
            Set(points, "points", Points(arena));
            Set(points, "pointPositions", pointPositions);
            Set(points, "newRecord", newRecord);
            Set(points, "triangle", Pattern(0, 2, 3, 17));
            Set(points, "pentagon", Pattern(0, 5, 6, 18));
            Set(points, "heptagon", Pattern(0, 3, 4, 28));
            Set(points, "circle", Pattern(0, 23, 0, 23));

            var winds = Obj("WindManager", arena).Add<WindManager>();
            Set(winds, "leftJoy", left);
            Set(winds, "rightJoy", right);
            Set(winds, "speed", 15f);
            Set(winds, "coloringSpeed", 1f);
            Set(winds, "hapColoringSpeed", 5f);
            Set(winds, "circleWindSpeed", 15f);
            Set(winds, "interval", 300L);
            Set(winds, "windPositions", windPositions);
            Set(winds, "winds", Winds(arena));

            var tutorial = Obj("Tutorial").Add<TutorialManager>();
            var texts = new GameObject[4];
            for (int i = 0; i < texts.Length; i++)
            {
                texts[i] = LanguageText("TutorialText" + i, tutorial.gameObject, tutorialTexts[i][0], tutorialTexts[i][1]).Off();
            }
            Set(tutorial, "texts", texts);
            Set(tutorial, "textTime", 3f);
            Set(tutorial, "fade", fade);

            var area = Obj("PlayArea").Add<PlayArea>();
            Set(area, "fade", fade);
            Set(area, "tutorial", tutorial);
            Set(area, "polygonObjects", polygons);
            Set(area, "polygonSprites", new[] { new Sprite("triangle"), new Sprite("pentagon"), new Sprite("heptagon"), new Sprite("circle") });
            Set(area, "polygonAnimators", animators);
            Set(area, "wave", wave);
            Set(area, "waveNum", waveNum);
            Set(area, "waveSpeed", 5f);
        }

        private static JoyStick Stick(string name, GameObject parent, float x)
        {
            var go = Img(name, parent, "stick").gameObject.At(new Vector2(x, -660f));
            var stick = go.Add<JoyStick>();
            Set(stick, "radius", 150f);
            return stick;
        }

        /// <summary>
        /// Background, the four arenas with their colour zones (layer 9), the centre, the no-enemy
        /// ring, the edge the coloured points pile on, the point limit and the spawn positions.
        /// </summary>
        private static void Arena(GameObject arena, out GameObject[] polygons, out Animator[] animators, out Transform[] pointPositions, out Transform[] windPositions)
        {
            var background = Obj("Background", arena).Tagged("Untagged", 2);
            background.Add<SpriteRenderer>().sprite = new Sprite("background");
            var tilt = background.Add<Background>();
            Set(tilt, "maxAngle", 30f);
            Set(tilt, "multiplier", 1f);
            Set(tilt, "smoothness", 2f);

            polygons = new GameObject[4];
            animators = new Animator[4];
            for (int k = 0; k < 4; k++)
            {
                var polygon = Obj(polygonNames[k], arena);
                var animator = polygon.Add<Animator>();
                animator.AddState("Play", 1f);
                animator.AddState("Close", 1f, new NextPolygon());
                animator.AddTransition("isPlay", false, "Close");
                animator.AddTransition("isPlay", true, "Play");
                Obj("PlayArea", polygon).Add<SpriteRenderer>().sprite = new Sprite(polygonNames[k].ToLowerInvariant() + "Neon");
                if (k < 3)
                {
                    for (int i = 0; i < sides[k]; i++)
                    {
                        var zone = Obj("Zone" + i, polygon).At(Polar(300f, Side(i, sides[k]))).Tagged("Color" + i, 9);
                        Circle(zone, 1400f, true);
                    }
                }
                else
                {
                    Circle(Obj("Rainbow", polygon).Tagged("Rainbow", 9), 1400f, true);
                }
                polygons[k] = polygon.Off();
                animators[k] = animator;
            }

            var center = Obj("Center", arena).Tagged("Center", 2);
            Circle(center, 30f, true);
            center.Add<Center>();
            Circle(Obj("NoEnemy", arena).Tagged("NoEnemy", 2), 150f, true);
            // The edge's transform moves between -45 and -6 (PointLimit); its thin floor lies 900 below
            // it. When it jumps back up, the points lying on it are under it and fall off the screen.
            var edge = Obj("Edge", arena).At(new Vector2(0f, -6f)).Tagged("Untagged", 2);
            Box(edge, 1080f, 2f, false).offset = new Vector2(0f, -900f);
            // Below the arena, so only falling colored points cross it, and under the second layer of
            // the pile (a point 45 across rests 22.5 above the floor, each layer 39 above the last).
            var limit = Obj("PointLimit", arena).At(new Vector2(0f, -850f)).Tagged("Untagged", 2);
            Box(limit, 1080f, 10f, true);
            Set(limit.Add<PointLimit>(), "edge", edge.transform);

            pointPositions = Positions("PointPositions", arena, 445f);
            windPositions = Positions("WindPositions", arena, 460f);
        }

        /// <summary>For each polygon a transform with children Color0.. on the directions of its sides.</summary>
        private static Transform[] Positions(string name, GameObject arena, float radius)
        {
            var root = Obj(name, arena);
            var positions = new Transform[3];
            for (int k = 0; k < 3; k++)
            {
                var polygon = Obj(polygonNames[k], root);
                for (int i = 0; i < sides[k]; i++)
                {
                    Obj("Color" + i, polygon).At(Polar(radius, Side(i, sides[k])));
                }
                positions[k] = polygon.transform;
            }
            return positions;
        }

        private static Point[] Points(GameObject arena)
        {
            var root = Obj("Points", arena);
            var points = new Point[100];
            for (int i = 0; i < points.Length; i++)
            {
                var go = Obj("Point", root).Tagged("Point", 0);
                var renderer = go.Add<SpriteRenderer>();
                renderer.sprite = new Sprite("point");
                renderer.color = Color.black;
                var body = go.Add<Rigidbody2D>();
                body.bodyType = RigidbodyType2D.Kinematic;
                body.gravityScale = 150f;
                var col = Circle(go, 0.5f, true);
                points[i] = go.Add<Point>();
                Obj("Text", go).Add<TextMesh>();
                var effect = Obj("Effect", go).Add<SpriteRenderer>();
                effect.sprite = new Sprite("effect");
                effect.color = Color.black;
                Set(points[i], "spriteRenderer", renderer);
                Set(points[i], "rigid", body);
                Set(points[i], "col", col);
                Set(points[i], "effectRenderer", effect);
                go.Off();
            }
            return points;
        }

        private static Wind[] Winds(GameObject arena)
        {
            var root = Obj("Winds", arena);
            var winds = new Wind[30];
            for (int i = 0; i < winds.Length; i++)
            {
                var go = Obj("Wind", root).Tagged("Wind", 0);
                go.transform.localScale = new Vector3(60f, 60f, 1f);
                var renderer = go.Add<SpriteRenderer>();
                renderer.sprite = new Sprite("wind");
                Circle(go, 0.5f, true);
                winds[i] = go.Add<Wind>();
                Set(winds[i], "spriteRenderer", renderer);
                Set(winds[i], "range", 900f);
                go.Off();
            }
            return winds;
        }

        /// <summary>
        /// PointManager's private PolygonPattern: two easy and two hard patterns from the given
        /// lists (extreme the same), 3–5 gold points every 0.5 s (5–8 in extreme).
        /// </summary>
        private static object Pattern(int easyFrom, int easyTo, int hardFrom, int hardTo)
        {
            var type = typeof(PointManager).GetNestedType("PolygonPattern", BindingFlags.NonPublic);
            object pattern = Activator.CreateInstance(type);
            Set(pattern, "easyPatternNum", 2);
            Set(pattern, "easyPatterns", Ints(easyFrom, easyTo));
            Set(pattern, "hardPatternNum", 2);
            Set(pattern, "hardPatterns", Ints(hardFrom, hardTo));
            Set(pattern, "extremeEasyPatternNum", 2);
            Set(pattern, "extremeEasyPatterns", Ints(easyFrom, easyTo));
            Set(pattern, "extremeHardPatternNum", 2);
            Set(pattern, "extremeHardPatterns", Ints(hardFrom, hardTo));
            Set(pattern, "goldPointMin", 3);
            Set(pattern, "goldPointMax", 5);
            Set(pattern, "goldPointInterval", 0.5f);
            Set(pattern, "extremeGoldPointMin", 5);
            Set(pattern, "extremeGoldPointMax", 8);
            return pattern;
        }
    }
}
