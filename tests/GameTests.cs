/*
 * Plays the Game scene through scripted input and checks what comes of it: winds fired by touch,
 * sticks and the circle-wind button, points colouring and falling, the score and cost texts,
 * waves, game over, pause, settings, tilt and the point limit's edge. Each test stores preferences
 * and loads the scene through Start. It then advances time with player's frame and wait calls,
 * mostly through Until, which checks a condition once per 1/60 s frame. Results are read back from
 * components found by name, from the pool's active points and from PlayerPrefs. Hit, Colour, Fire
 * and Pile perform the moves the tests repeat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class GameTests : Play
    {
        /// <summary>
        /// The wind and point colours the tests expect for each zone of a three-sided arena,
        /// indexed as Hit numbers the zones; most checks compare them with Near rather than
        /// exactly.
        /// </summary>
        private static readonly Color[] Tri = { new Color(1f, 0.4f, 1f), new Color(1f, 1f, 0f), new Color(0f, 176f / 255f, 240f / 255f) };

        /// <summary>
        /// Stores the tutorial flag and the area before loading, so they are in PlayerPrefs when
        /// the scene is built; in these tests the area matches the sides given to Hit (3 with 3, 7
        /// with 7).
        /// </summary>
        private void Start(int area)
        {
            PlayerPrefs.SetInt("DoneTutorial", 1);
            PlayerPrefs.SetInt("Area", area);
            Load("Game");
        }

        /// <summary>
        /// Runs one 1/60 s frame at a time until done holds or seconds × 60 frames have passed (2 s
        /// gives at most 120), then returns one last check. A condition that is already true
        /// advances no frame, and a condition with side effects, as in the point-limit test, runs
        /// once more at the end.
        /// </summary>
        private bool Until(Func<bool> done, float seconds)
        {
            for (int i = 0; i < seconds * 60f && !done(); i++) player.Frames(1f / 60f);
            return done();
        }

        /// <summary>
        /// Points of the pool whose objects are active, in pool order; NextPoint takes the first
        /// uncoloured one.
        /// </summary>
        private static IEnumerable<Point> Active => PointManager.Instance.Points.Where(p => p.gameObject.activeSelf);
        private static List<Wind> Winds => SceneManager.Objects.Where(g => g.name == "Wind" && g.activeSelf).Select(g => g.GetComponent<Wind>()).ToList();
        /// <summary>
        /// A point counts as coloured once its body turns dynamic, which is also what lets it fall
        /// in the first test.
        /// </summary>
        private static bool Coloured(Point p) => p.GetComponent<Rigidbody2D>().bodyType == RigidbodyType2D.Dynamic;
        private static Color Tint(Component c) => c.GetComponent<SpriteRenderer>().color;
        private static string Text(string name) => Find<Text>(name).text;
        private static (string, string) Cost => (Text("Score"), Text("Require"));
        /// <summary>
        /// Sums the absolute RGB differences, ignores alpha and fails at 0.02 or more, showing both
        /// colours in the message.
        /// </summary>
        private static void Near(Color e, Color a) => Assert.True(Mathf.Abs(e.r - a.r) + Mathf.Abs(e.g - a.g) + Mathf.Abs(e.b - a.b) < 0.02f, e + " != " + a);

        /// <summary>
        /// Waits up to 8 s for an active uncoloured point and fails the test if none comes; the
        /// assignment inside the lambda carries the point out.
        /// </summary>
        private Point NextPoint()
        {
            Point p = null;
            Assert.True(Until(() => (p = Active.FirstOrDefault(q => !Coloured(q))) != null, 8));
            return p;
        }

        private int Hit(Point p, int sides)
        {
            var at = p.transform.position;
            // The angle is turned so that 0° points straight up, divided by the zone width
            // 360/sides and rounded, and sides is added before the modulo to keep the index
            // non-negative. With three sides, (0, 500) is 90° → 0 → zone 0; (433, -250) is -30° →
            // -120/120 = -1 → zone 2; (-433, -250) is -150° → -2 → zone 1.
            int zone = (Mathf.RoundToInt((Mathf.Atan2(at.y, at.x) * Mathf.Rad2Deg - 90f) / (360f / sides)) + sides) % sides;
            // Touches at the position Zone gives for that zone and returns the index, so callers
            // can pick the matching Tri colour.
            player.Touch(0.1f, Zone(sides, zone));
            return zone;
        }

        /// <summary>
        /// Hits the point's zone in the three-sided arena and waits up to 2 s for the point to turn
        /// dynamic.
        /// </summary>
        private void Colour(Point p)
        {
            Hit(p, 3);
            Assert.True(Until(() => Coloured(p), 2));
        }

        /// <summary>
        /// Pushes the axis fully for exactly one frame and then releases it; the tests expect one
        /// wind from this.
        /// </summary>
        private void Fire(string axis)
        {
            player.Axis(axis, 1f);
            player.Frames(1f / 60f);
            player.Axis(axis, 0f);
        }

        [Fact]
        public void Touch_stick_and_gamepad_fire_zone_winds_that_colour_score_and_drop_points()
        {
            Start(3);
            // Waits for the wave banner's image to become nearly opaque before reading the wave
            // number.
            Assert.True(Until(() => Find<Image>("Wave").color.a > 0.9f, 3));
            Assert.Equal("1", Text("WaveNum"));
            var point = NextPoint();
            int zone = Hit(point, 3);
            Near(Tri[zone], Tint(Winds.Single()));
            Assert.True(Until(() => Coloured(point), 2));
            Near(Tri[zone], Tint(point));
            Assert.Equal(("neonPoint", "1"), (point.Renderer.sprite.name, Text("Score")));
            float y = point.transform.position.y;
            // After 0.3 s of game time, the dynamic point must have dropped more than 30 units.
            player.Wait(0.3f);
            Assert.True(point.transform.position.y < y - 30f);
            // The camera background must take the hue of the hit zone's colour, within 0.01, and
            // must not be black (a value above 0.02).
            Color.RGBToHSV(Tri[zone], out float hue, out _, out _);
            Color.RGBToHSV(Find<Camera>("Main Camera").backgroundColor, out float bgHue, out _, out float bgValue);
            Assert.True(bgValue > 0.02f && Mathf.Abs(hue - bgHue) < 0.01f);

            Assert.True(Until(() => Winds.Count == 0, 2));
            // By Hit's rule, (200, 400) lies at about 63°, and (63 - 90)/120 rounds to 0, so this
            // wind shows zone 0's colour. The stick pushed right, at 0°, gives -0.75 → -1 → zone
            // 2, which the second wind must show.
            player.Touch(0.1f, new Vector2(200f, 400f));
            var stick = Winds.Single();
            Near(Tri[0], Tint(stick));
            player.Wait(0.35f);
            Fire("LeftStickX");
            Near(Tri[2], Tint(Winds.Single(w => w != stick)));
        }

        [Fact]
        public void A_second_wind_of_the_first_winds_colour_is_dropped_and_winds_meeting_at_the_centre_merge_or_hide()
        {
            Start(3);
            player.Wait(0.4f);
            // Two touches in the same zone in one call must leave a single wind.
            player.Touch(0.1f, Zone(3, 0), Zone(3, 0));
            Near(Tri[0], Tint(Winds.Single()));
            Assert.True(Until(() => Winds.Count == 0, 2));
            player.Wait(0.5f);

            // First round: the right stick fires the secondary wind, and ten frames later the left
            // stick fires the primary. The primary must then mix Tri[0] half-way towards Tri[2]
            // and get a private coloringSpeed of 5, read through reflection, while the secondary
            // hides.
            Fire("RightStickX");
            var secondary = Winds.Single();
            player.Frames(10f / 60f);
            Fire("LeftStickY");
            var primary = Winds.Single(w => w != secondary);
            // An exact inequality: this waits for any change in the primary's tint before the
            // half-way mix is compared.
            Assert.True(Until(() => Tint(primary) != Tri[0], 1));
            Near(Color.Lerp(Tri[0], Tri[2], 0.5f), Tint(primary));
            Assert.Equal(5f, typeof(Wind).GetField("coloringSpeed", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(primary));
            Assert.False(secondary.gameObject.activeSelf);

            Assert.True(Until(() => Winds.Count == 0, 2));
            player.Wait(0.5f);
            // Second round, in the other order: the secondary, fired ten frames after the primary,
            // must hide within 1 s, less than 100 units from the centre, while the primary stays
            // active with Tri[0].
            Fire("LeftStickY");
            primary = Winds.Single();
            player.Frames(10f / 60f);
            Fire("RightStickX");
            secondary = Winds.Single(w => w != primary);
            Assert.True(Until(() => !secondary.gameObject.activeSelf, 1) && secondary.transform.position.magnitude < 100f);
            Assert.True(primary.gameObject.activeSelf);
            Near(Tri[0], Tint(primary));
        }

        [Fact]
        public void A_new_record_shows_its_banner_and_after_the_bonus_wave_the_arena_closes_into_the_next()
        {
            Start(3);
            Colour(NextPoint());
            // Colouring the first point must put the NewRecord animator in Show at once and in
            // Hide within 2.2 s.
            var banner = Find<Animator>("NewRecord");
            Assert.Equal("Show", banner.CurrentState);
            Assert.True(Until(() => banner.CurrentState == "Hide", 2.2f));

            // With only coloured points left and PatternCount at 4, the called pattern must end
            // the triangle arena. It must reach Close within 8 s, then the pentagon replaces the
            // triangle and LastPolygon is saved as 5.
            PointManager.Instance.DisableExceptColored();
            PointManager.Instance.PatternCount = 4;
            PointManager.Instance.CallRandomTrianglePattern();
            var triangle = Find<Animator>("Triangle");
            Assert.True(Until(() => triangle.CurrentState == "Close", 8));
            Assert.True(PlayerPrefs.GetInt("gold") >= 3);
            Assert.True(Until(() => Find("Pentagon").activeSelf, 1.2f));
            Assert.False(triangle.gameObject.activeSelf);
            Assert.Equal(5, PlayerPrefs.GetInt("LastPolygon"));
            Assert.True(Until(() => Text("WaveNum") == "2", 1));
        }

        [Fact]
        public void A_point_needs_as_many_hits_as_its_colour_progress()
        {
            Start(7);
            var point = NextPoint();
            // Ceiling turns a fractional progress into whole hits, e.g. 2.5 → 3; requiring more
            // than one means the loop checks at least one partial hit.
            int hits = (int)Math.Ceiling(point.MaxColorProgress);
            Assert.True(hits > 1);
            for (int i = 0; i < hits; i++)
            {
                // Before every hit, including the last, the point must still be static with
                // nothing scored; each hit must change its tint within 1.5 s.
                Assert.False(Coloured(point) || Text("Score") != "0");
                var before = Tint(point);
                Hit(point, 7);
                Assert.True(Until(() => Tint(point) != before, 1.5f));
                player.Wait(0.3f);
            }
            Assert.True(Coloured(point) && Text("Score") == "1");
        }

        [Fact]
        public void Circle_wind_pays_its_cost_clears_coloured_points_fires_white_winds_then_cools_down()
        {
            Start(3);
            var first = NextPoint();
            Colour(first);
            Assert.True(Until(() => Winds.Count == 0, 2));
            // With a score of 1 and a cost of 10, the click fires nothing and changes neither
            // text.
            player.Click("CircleWind");
            Assert.Empty(Winds);
            Assert.Equal(("1", "10"), Cost);

            // A score of 11 covers the cost of 10. The click leaves 1, raises the cost to 15,
            // clears the coloured first point and fires three white winds from more than 400 units
            // out. The next point, coloured white, then brings the score to 1 + 1 = 2.
            Scoreboard.Instance.SetPoint(11);
            var next = NextPoint();
            player.Click("CircleWind");
            Assert.Equal("15", Cost.Item2);
            Assert.False(first.gameObject.activeSelf);
            Assert.Equal(3, Winds.Count(w => Tint(w) == Color.white && w.transform.position.magnitude > 400f));
            Assert.True(Until(() => Coloured(next), 1.5f));
            Near(Color.white, Tint(next));
            Assert.Equal("2", Text("Score"));
            float fill = Find<Image>("Cooldown").fillAmount;
            Assert.True(fill > 0f && fill < 1f);

            // During the cooldown, a click with 40 points changes nothing. Once the cooldown image
            // is fully opaque, the next click pays 15, leaving 25, and raises the cost to 20; the
            // range allows up to 5 more points scored by the time the text is read.
            Scoreboard.Instance.SetPoint(40);
            player.Click("CircleWind");
            Assert.Equal(("40", "15"), Cost);
            Assert.True(Until(() => Find<Image>("Cooldown").color.a == 1f, 4));
            player.Click("CircleWind");
            Assert.Equal("20", Cost.Item2);
            Assert.InRange(int.Parse(Cost.Item1), 25, 30);
        }

        [Fact]
        public void With_every_pooled_wind_in_flight_a_shot_is_skipped_and_the_sticks_fire_again_later()
        {
            // 40 points pay for the circle wind, and two FireNoEnemy calls 0.25 s apart must leave
            // 30 winds in flight.
            Start(0);
            Scoreboard.Instance.SetPoint(40);
            player.Click("CircleWind");
            CircleWindUI.Instance.FireNoEnemy();
            player.Wait(0.25f);
            CircleWindUI.Instance.FireNoEnemy();
            Assert.Equal(30, Winds.Count);
            // The stick is held for 0.2 s while those winds fly; a single wind after the next push
            // shows that no held shot was kept for later.
            player.Axis("LeftStickX", 1f);
            player.Wait(0.2f);
            player.Axis("LeftStickX", 0f);
            Assert.True(Until(() => Winds.Count == 0, 2));
            Fire("LeftStickX");
            Assert.Single(Winds);
        }

        [Fact]
        public void With_item_6_worn_a_point_entering_the_ring_fires_a_free_circle_wind()
        {
            // Both values are stored before Start loads the scene. Three white winds must then
            // come without a click, cost nothing (score 0, cost still 10), and no game-over sound
            // may follow.
            PlayerPrefs.SetInt("Item6", 1);
            PlayerPrefs.SetFloat("noEnemy", 1f);
            Start(3);
            var point = NextPoint();
            Assert.True(Until(() => Winds.Count == 3, 6));
            Assert.All(Winds, w => Near(Color.white, Tint(w)));
            Assert.True(Until(() => Coloured(point), 1));
            Near(Color.white, Tint(point));
            Assert.Equal(("0", "10"), Cost);
            Assert.False(AudioManager.Instance.GameOver.isPlaying);
        }

        [Fact]
        public void Game_over_shows_the_arena_panel_final_and_best_score_and_keeps_only_a_better_best()
        {
            Start(3);
            Colour(NextPoint());
            var over = Find("GameOverPanel");
            // The game-over sound must start within 12 s with every active point coloured. The
            // show sound starts only after it, together with the panel, within 1.5 s.
            Assert.True(Until(() => AudioManager.Instance.GameOver.isPlaying, 12));
            Assert.True(Active.All(Coloured) && !AudioManager.Instance.GameOverShow.isPlaying);
            Assert.True(Until(() => over.activeSelf, 1.5f) && AudioManager.Instance.GameOverShow.isPlaying);
            Assert.Equal(new[] { "TriangleArea" }, new[] { "TriangleArea", "PentagonArea", "HeptagonArea", "CircleArea" }.Where(n => Find(n).activeSelf));
            Assert.False(Find("Objects").activeSelf);
            Assert.Equal(("1", "1"), (Text("FinalScore"), Text("BestScore")));

            // After Restart, the panel is looked up again and the score must be back at 0. With no
            // point coloured, the next game must end within 14 s at 0, and the best of 1, shown
            // and saved, is kept.
            player.Click("Restart");
            player.Frames(0.1f);
            over = Find("GameOverPanel");
            Assert.False(over.activeSelf || Text("Score") != "0");
            Assert.True(Until(() => over.activeSelf, 14));
            Assert.Equal(("0", "1", 1), (Text("FinalScore"), Text("BestScore"), PlayerPrefs.GetInt("BestScore")));
            player.Click("OverBack");
            player.Frames(0.1f);
            Assert.Equal("Main", SceneManager.ActiveScene);
        }

        [Fact]
        public void Pause_stops_time_and_the_circle_wind_button_until_resumed_restarted_or_left()
        {
            Start(3);
            var point = NextPoint();
            // The button's collider being enabled is what these checks take as the button being
            // usable.
            var button = Find<CircleCollider2D>("CircleWindButton");
            player.Click("Pause");
            Assert.True(Find("PausePanel").activeSelf && Time.timeScale == 0f && !button.enabled);
            // With timeScale 0, the point must keep exactly the same position over 0.3 s, and it
            // must move within 0.1 s after Resume.
            var at = point.transform.position;
            player.Wait(0.3f);
            Assert.True(at == point.transform.position);

            player.Click("Resume");
            Assert.True(!Find("PausePanel").activeSelf && Time.timeScale == 1f && button.enabled);
            player.Wait(0.1f);
            Assert.False(at == point.transform.position);
            // Two Pause clicks in a row toggle back to running.
            player.Click("Pause");
            player.Click("Pause");
            Assert.True(Time.timeScale == 1f && button.enabled);

            // Escape also opens the pause panel; PauseRestart must hide it, restore timeScale and
            // bring back the wave banner within 2 s.
            player.Key("Escape");
            Assert.True(Find("PausePanel").activeSelf && Time.timeScale == 0f);
            player.Click("PauseRestart");
            player.Frames(0.1f);
            Assert.True(!Find("PausePanel").activeSelf && Time.timeScale == 1f);
            Assert.True(Until(() => Find<Image>("Wave").color.a > 0.5f, 2));

            // Leaving from the pause panel must reset timeScale to 1 as the Main scene loads.
            player.Click("Pause");
            player.Click("PauseBack");
            player.Frames(0.1f);
            Assert.Equal(("Main", 1f), (SceneManager.ActiveScene, Time.timeScale));
        }

        [Fact]
        public void Pause_settings_switch_music_effects_sticks_and_neon()
        {
            Start(3);
            var point = NextPoint();
            // A point is coloured first so that its neon sprite can be checked when VisualFX is
            // switched.
            Colour(point);
            player.Click("Pause");
            player.Frames(0.1f);
            var music = SoundManager.Instance.backAudio;
            var effects = new[] { AudioManager.Instance.Sound, AudioManager.Instance.Clear, AudioManager.Instance.Gold };
            var animator = Find<Animator>("Triangle");

            // Each click flips a setting and saves it. For BGM, SFX and the stick, a saved 1 means
            // off; for VisualFX, 0 means off.
            Toggle("BGM", "BGM", 1, "bgmOff");
            Assert.False(music.enabled);
            Toggle("BGM", "BGM", 0, "bgmOn");
            Assert.True(music.isPlaying);
            Toggle("SFX", "SFX", 1, "sfxOff");
            Assert.DoesNotContain(effects, e => e.enabled);
            Toggle("SFX", "SFX", 0, "sfxOn");
            Assert.All(effects, e => Assert.True(e.enabled));
            Toggle("JoystickToggle", "JOYS", 1, "joystickOff");
            Assert.False(Find("JoyStick").activeSelf);
            Toggle("JoystickToggle", "JOYS", 0, "joystickOn");
            Assert.True(Find("JoyStick").activeSelf);
            // VisualFX off must stop the triangle's animator and swap the coloured point to
            // visualOffNeonPoint; on must bring both back.
            Toggle("VisualFX", "VisualFX", 0, "visualFXOff");
            Assert.False(animator.enabled || point.Renderer.sprite.name != "visualOffNeonPoint");
            Toggle("VisualFX", "VisualFX", 1, "visualFXOn");
            Assert.True(animator.enabled && point.Renderer.sprite.name == "neonPoint");
        }

        /// <summary>
        /// Reads the button's sprite through overrideSprite, which returns an override when one is
        /// set and the plain sprite otherwise.
        /// </summary>
        private void Toggle(string button, string key, int saved, string sprite)
        {
            player.Click(button);
            Assert.Equal((saved, sprite), (PlayerPrefs.GetInt(key), Find<Image>(button).overrideSprite.name));
        }

        [Fact]
        public void Tilting_the_phone_moves_the_background_up_to_the_max_angle()
        {
            Start(3);
            var background = Find("Background").transform;
            // Both background coordinates must settle at 29.5 ± 0.5 after 2 s, although the two
            // tilt values differ.
            player.Tilt(2f, -3f);
            player.Wait(2f);
            Assert.True(Mathf.Abs(background.position.x - 29.5f) <= 0.5f && Mathf.Abs(background.position.y - 29.5f) <= 0.5f);
        }

        // Colours, as a circle wind does, each point once 56 from the middle line (the pentagon's
        // side zones then feed two columns) or about to reach the centre.
        private int Pile()
        {
            // Only active uncoloured points are picked, so each point is counted once over all
            // calls; the counts feed the edge arithmetic below.
            var due = Active.Where(p => !Coloured(p) && (Mathf.Abs(p.transform.position.x) <= 56f || p.transform.position.magnitude < 36f + p.transform.localScale.x / 2f)).ToList();
            foreach (var p in due) p.ColorSelf(Color.white, p.MaxColorProgress, false);
            return due.Count;
        }

        [Fact]
        public void Point_limit_starts_once_the_pile_stays_above_it_then_lowers_the_edge_by_the_points_coloured()
        {
            Start(5);
            var edge = Find("Edge").transform;
            // Pile() >= 0 is always true, so Pile runs every frame inside the condition until the
            // limit starts checking, for up to 50 s.
            Assert.True(Until(() => Pile() >= 0 && PointLimit.Instance.IsStartCheck, 50));
            // Some coloured point must stand above -850 while the edge is still at its start of
            // -6.
            Assert.True(Active.Any(p => Coloured(p) && p.transform.position.y > -850f) && edge.position.y == -6f);
            int count = 0;
            // count += Pile() is never negative, so that side only adds up the points coloured
            // each frame until the edge first drops below -6, within 11 s.
            Assert.True(Until(() => edge.position.y < -6f || (count += Pile()) < 0, 11) && count > 0);
            // Piling goes on for 49 more frames, but only count enters the expected height.
            for (int i = 1; i < 50; i++)
            {
                Pile();
                player.Frames(1f / 60f);
            }
            // The expected drop is count × 45/25 × 50/500 = count × 0.18; e.g. 10 points give
            // -7.8, checked to three decimals.
            Assert.Equal(-6f - count * 45f / 25f * 50f / 500f, edge.position.y, 3);

            // Past -45 the edge jumps back up: the points lying on its floor are then under it, fall
            // off the screen and go back to the pool.
            float last;
            Point[] lying;
            int frames = 0;
            // lying is recomputed each frame. After the loop it holds the coloured points below
            // last - 876 in the frame before the edge rose, or in the last frame if 5400 frames
            // (90 s) pass first.
            do
            {
                last = edge.position.y;
                lying = Active.Where(p => Coloured(p) && p.transform.position.y < last - 876f).ToArray();
                Pile();
                player.Frames(1f / 60f);
            } while (edge.position.y <= last && ++frames < 90 * 60);
            var back = new HashSet<Point>();
            // Over the next 30 frames, each of those points must be seen inactive at least once.
            for (int i = 0; i < 30; i++)
            {
                Pile();
                player.Frames(1f / 60f);
                back.UnionWith(lying.Where(p => !p.gameObject.activeSelf));
            }
            Assert.True(lying.Length > 0 && back.Count == lying.Length, back.Count + " of " + lying.Length);
        }
    }
}
