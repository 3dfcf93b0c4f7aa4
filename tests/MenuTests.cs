/*
 * Drives the intro, language, tutorial and main-menu scenes through the player and checks what
 * shows on screen and what is written to PlayerPrefs. Each test seeds PlayerPrefs and then loads a
 * scene. It steps frames with Wait, Step or the local WaitFor helper, and asserts on objects
 * fetched by name. Timings are checked in two stages: an assertion at a fixed delay, then a
 * bounded wait until the expected change arrives. A scene loaded a second time in the same test
 * shows what was remembered across loads. Play's constructor clears PlayerPrefs, so state never
 * carries over between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MenuTests : Play
    {
        /// <summary>
        /// Counts each Step as one frame of a 60-per-second budget, so 1f allows at most 60 steps.
        /// It returns quietly on timeout, and the caller's next assertion reports the failure.
        /// </summary>
        private void WaitFor(Func<bool> done, float seconds)
        {
            for (int i = 0; i < seconds * 60f && !done(); i++) player.Step();
        }

        private static bool Shown(string name)
        {
            return Find(name).activeInHierarchy;
        }

        /// <summary>
        /// Maps a world position to a pentagon side using the same layout as Zone(5, i), where side
        /// i sits at 90 + 72·i degrees. For example, 18° gives (18 − 90) / 72 = −1, and (−1 % 5 +
        /// 5) % 5 = 4. The double modulo wraps negative results into 0..4.
        /// </summary>
        private static int ZoneOf(Vector3 position)
        {
            float angle = Mathf.Atan2(position.y, position.x) * Mathf.Rad2Deg;
            return ((int)Math.Round((angle - 90f) / 72f) % 5 + 5) % 5;
        }

        /// <summary>
        /// Without the tutorial flag the intro hands over to language selection; once the tutorial
        /// is done it goes to Main.
        /// </summary>
        [Theory]
        [InlineData(0, "Language")]
        [InlineData(1, "Main")]
        public void Intro_fades_in_plays_the_logo_fades_out_then_opens_the_next_scene(int doneTutorial, string next)
        {
            PlayerPrefs.SetInt("DoneTutorial", doneTutorial);
            Load("Intro");
            var fade = Find<Image>("Fade");
            var logo = Find<Animator>("Intro");
            // Load runs 0.1 s of frames, so the fade must already be partly cleared but still well
            // above the 0.06 reached later.
            Assert.InRange(fade.color.a, 0.5f, 0.95f);
            Assert.Equal("Idle", logo.CurrentState);

            player.Wait(0.4f);
            Assert.True(fade.color.a < 0.06f);
            Assert.Equal("Logo", logo.CurrentState);

            // By 1.6 s the logo has played, but the scene must stay until the fade has darkened
            // past half. The scene switch must therefore wait for the fade-out.
            player.Wait(1.2f);
            Assert.Equal("Intro", SceneManager.ActiveScene);
            WaitFor(() => fade.color.a > 0.5f, 1f);
            Assert.Equal("Intro", SceneManager.ActiveScene);
            WaitFor(() => SceneManager.ActiveScene != "Intro", 1f);
            Assert.Equal(next, SceneManager.ActiveScene);
        }

        [Fact]
        public void Escape_during_the_intro_quits()
        {
            Load("Intro");
            player.Key("Escape");
            Assert.True(Application.HasQuit);
        }

        [Fact]
        public void Choosing_Korean_then_Start_saves_it_and_types_the_tutorial_in_Korean()
        {
            // Loads with half a second of frames so the language buttons are ready to take clicks.
            Load("Language", 0.5f);
            player.Click("Language1");
            player.Click("Start");
            // The choice is saved at the Start click, before any scene change. Language1 is stored
            // as 1.
            Assert.Equal(1, PlayerPrefs.GetInt("LanguageType"));
            player.Wait(0.2f);
            Assert.Equal("Language", SceneManager.ActiveScene);
            Assert.True(Find<Image>("Fade").color.a > 0.3f);

            // DoneTutorial is unset here, so Start leads into the tutorial game rather than Main.
            WaitFor(() => SceneManager.ActiveScene == "Game", 1f);
            Assert.Equal("Game", SceneManager.ActiveScene);
            var text = Find<Text>("TutorialText0");
            Assert.True(text.gameObject.activeInHierarchy);
            Assert.Equal("Korean", text.font.name);
            const string korean = "색 영역을 터치하면 바람이 점을 칠해요.";
            int frames = 0;
            // Each frame the shown text must be a prefix of the full line (StartsWith takes the
            // expected start first). The line must then finish within 50–70 frames, about one
            // second of typing.
            for (; frames < 120 && text.text != korean; frames++)
            {
                Assert.StartsWith(text.text, korean);
                player.Step();
            }
            Assert.Equal(korean, text.text);
            Assert.InRange(frames, 50, 70);
        }

        [Fact]
        public void Start_after_the_tutorial_opens_Main()
        {
            PlayerPrefs.SetInt("DoneTutorial", 1);
            Load("Language");
            player.Click("Language0");
            player.Click("Start");
            WaitFor(() => SceneManager.ActiveScene != "Language", 1f);
            Assert.Equal("Main", SceneManager.ActiveScene);
            Assert.Equal(0, PlayerPrefs.GetInt("LanguageType"));
        }

        [Fact]
        public void A_first_run_plays_the_tutorial_to_the_end_then_opens_Main()
        {
            // Loading Game with no saved tutorial flag starts the first-run tutorial.
            Load("Game");
            var points = SceneManager.Objects.Where(go => go.name == "Point").ToList();
            var steps = new HashSet<int>();
            // Each pass spends one simulated second, capped at 150. The loop ends early on leaving
            // Game or on the game-over panel, which would then fail the Main assertion.
            for (int second = 0; second < 150 && SceneManager.ActiveScene == "Game" && !Shown("GameOverPanel"); second++)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (Shown("TutorialText" + i)) steps.Add(i);
                }
                // Points still showing the plain sprite are the ones waiting to be painted.
                var waiting = points.Where(p => p.activeSelf && p.GetComponent<SpriteRenderer>().sprite.name == "point").ToList();
                // Five or more waiting points trigger the circle wind, which the tutorial is
                // expected to ask for at some step.
                if (waiting.Count >= 5) player.Click("CircleWind");
                // Touches at most two distinct zones for a second, converting each side to its
                // screen pixel through Zone(5, z).
                var fingers = waiting.Select(p => ZoneOf(p.transform.position)).Distinct().Take(2).Select(z => Zone(5, z)).ToArray();
                if (fingers.Length > 0) player.Touch(1f, fingers);
                else player.Wait(1f);
            }
            Assert.Equal(new[] { 0, 1, 2, 3 }, steps.OrderBy(i => i));
            Assert.Equal("Main", SceneManager.ActiveScene);
            Assert.Equal(1, PlayerPrefs.GetInt("DoneTutorial"));
        }

        [Fact]
        public void Main_menu_shows_the_popup_on_the_first_visit_switches_panels_and_opens_credit_links()
        {
            PlayerPrefs.SetInt("DoneTutorial", 1);
            Load("Main");
            Assert.True(Shown("PopupPanel"));
            // Each popup button must leave exactly its own page shown. The filtered list must
            // equal one name, so any other visible page fails.
            for (int n = 1; n <= 9; n++)
            {
                player.Click("Popup" + n);
                Assert.Equal(new[] { "PopupPage" + n }, Enumerable.Range(1, 9).Select(i => "PopupPage" + i).Where(Shown));
            }
            player.Click("PopupCancel");
            Assert.True(Shown("MainPanel"));
            Assert.False(Shown("PopupPanel"));

            player.Click("Credit");
            Assert.True(Shown("CreditPanel"));
            Assert.False(Shown("MainPanel"));
            var opened = new List<string>();
            // Application is static and shared by every test. The handler is removed in finally so
            // later tests do not keep appending to this list.
            Action<string> open = opened.Add;
            Application.URLOpened += open;
            try
            {
                foreach (var link in new[] { "Sarahkang", "SarahkangVideo", "Starbound", "StarboundVideo", "Dancefloor", "DancefloorVideo" })
                {
                    player.Click(link);
                }
            }
            finally
            {
                Application.URLOpened -= open;
            }
            // Six clicks must open six different addresses, so no two links share a target.
            Assert.Equal(6, opened.Distinct().Count());
            Assert.Equal("https://soundcloud.com/itro", opened[2]);
            player.Click("Back");
            Assert.True(Shown("MainPanel"));
            Assert.False(Shown("CreditPanel"));

            // The second load in this test skips the popup, so the first visit is remembered
            // across scene loads.
            Load("Main");
            Assert.False(Shown("PopupPanel"));
            Assert.True(Shown("MainPanel"));
        }

        [Fact]
        public void VisualFX_and_Joystick_buttons_save_their_setting_and_flip_their_sprite()
        {
            // VisualFX starts at 1, which shows as on. JOYS is unset (0), and that also shows as
            // on.
            PlayerPrefs.SetInt("VisualFX", 1);
            Load("Main");
            var visual = Find<Image>("VisualFX");
            var joystick = Find<Image>("Joystick");
            Assert.Equal("visualFXOn", visual.overrideSprite.name);
            Assert.Equal("joystickOn", joystick.overrideSprite.name);

            player.Click("VisualFX");
            // After one click each, VisualFX 0 means off, but JOYS 1 means off, so the two
            // settings store opposite polarities.
            player.Click("Joystick");
            Assert.Equal(0, PlayerPrefs.GetInt("VisualFX"));
            Assert.Equal(1, PlayerPrefs.GetInt("JOYS"));
            Assert.Equal("visualFXOff", visual.overrideSprite.name);
            Assert.Equal("joystickOff", joystick.overrideSprite.name);

            // Reloading proves the sprites are rebuilt from the saved values, not kept from the
            // clicks.
            Load("Main");
            Assert.Equal("visualFXOff", Find<Image>("VisualFX").overrideSprite.name);
            Assert.Equal("joystickOff", Find<Image>("Joystick").overrideSprite.name);
            player.Click("VisualFX");
            player.Click("Joystick");
            Assert.Equal(1, PlayerPrefs.GetInt("VisualFX"));
            Assert.Equal(0, PlayerPrefs.GetInt("JOYS"));
            Assert.Equal("visualFXOn", Find<Image>("VisualFX").overrideSprite.name);
            Assert.Equal("joystickOn", Find<Image>("Joystick").overrideSprite.name);
        }

        [Fact]
        public void Volume_sliders_are_saved_and_set_the_music_and_effects_of_menu_and_game()
        {
            PlayerPrefs.SetInt("DoneTutorial", 1);
            PlayerPrefs.SetInt("Counter", 2);
            PlayerPrefs.SetFloat("backvol", 0.4f);
            Load("Main");
            var music = Find<AudioSource>("BackAudio");
            Assert.Equal(0.4f, Find<Slider>("BgmVolume").value);
            Assert.Equal(0.4f, music.volume);
            Assert.True(music.isPlaying);

            player.Slide("BgmVolume", 0.3f);
            player.Slide("SfxVolume", 0.6f);
            // A short wait lets the slider changes reach the prefs and audio sources before they
            // are read.
            player.Wait(0.05f);
            Assert.Equal(0.3f, PlayerPrefs.GetFloat("backvol"));
            Assert.Equal(0.6f, PlayerPrefs.GetFloat("sfxvol"));
            Assert.Equal(0.3f, music.volume);
            Assert.Equal(0.6f, Find<AudioSource>("ButtonSound").volume);

            // The Game scene must pick up both saved volumes: music for BackAudio and effects for
            // each of its four effect sources.
            PlayerPrefs.SetInt("Area", 3);
            Load("Game");
            Assert.Equal(0.3f, Find<AudioSource>("BackAudio").volume);
            Assert.True(Find<AudioSource>("BackAudio").isPlaying);
            foreach (var effect in new[] { "Sound", "Clear", "GoldSound", "ButtonSound" })
            {
                Assert.Equal(0.6f, Find<AudioSource>(effect).volume);
            }

            Load("Main");
            Assert.Equal(0.3f, Find<Slider>("BgmVolume").value);
            Assert.Equal(0.6f, Find<Slider>("SfxVolume").value);
        }

        [Fact]
        public void Next_twice_then_Play_opens_the_heptagon_and_the_menu_comes_back_on_its_page()
        {
            PlayerPrefs.SetInt("DoneTutorial", 1);
            PlayerPrefs.SetInt("Counter", 2);
            Load("Main");
            var content = (RectTransform)Find("Content").transform;
            // Prev on the first page leaves page 0 and the content unmoved.
            player.Click("Prev");
            Assert.Equal(0, PlayerPrefs.GetInt("page"));
            Assert.Equal(Vector2.zero, content.anchoredPosition);
            player.Click("Next");
            player.Click("Next");
            // Pages are 1080 px wide, so page 2 sits at −2 × 1080 = −2160.
            Assert.Equal(new Vector2(-2160f, 0f), content.anchoredPosition);

            player.Click("Play");
            // Play on page 2 stores Area 7, which the game reads as the heptagon.
            Assert.Equal(7, PlayerPrefs.GetInt("Area"));
            var group = Find<CanvasGroup>("FadeGroup");
            // At 0.25 s the fade group is mid-fade and the scene has not yet changed. Once Game is
            // active the group must be fully clear.
            player.Wait(0.25f);
            Assert.InRange(group.alpha, 0.2f, 0.8f);
            Assert.Equal("Main", SceneManager.ActiveScene);
            WaitFor(() => SceneManager.ActiveScene == "Game", 0.5f);
            Assert.Equal(0f, group.alpha);
            Assert.Equal("Game", SceneManager.ActiveScene);
            player.Wait(0.1f);
            Assert.Equal(Polygon.Heptagon, PlayArea.Instance.Polygon);
            Assert.True(Shown("Heptagon"));
            Assert.Equal(7, PlayerPrefs.GetInt("LastPolygon"));

            Load("Main");
            // Returning to Main restores the saved page and scrolls the content back to it.
            Assert.Equal(2, PlayerPrefs.GetInt("page"));
            Assert.Equal(new Vector2(-2160f, 0f), ((RectTransform)Find("Content").transform).anchoredPosition);
        }

        /// <summary>
        /// Pages map to areas 3, 5, 7 and 0, so area equals the polygon's side count and 0 is the
        /// circle. Five Nexts from page 0 end on page 3, so Next stops at the last page.
        /// </summary>
        [Theory]
        [InlineData(0, 0, 3, "Triangle")]
        [InlineData(1, 1, 5, "Pentagon")]
        [InlineData(5, 3, 0, "Circle")]
        public void Each_page_plays_its_arena_and_the_menu_reopens_on_that_page(int nexts, int page, int area, string arena)
        {
            PlayerPrefs.SetInt("DoneTutorial", 1);
            PlayerPrefs.SetInt("Counter", 2);
            Load("Main");
            for (int i = 0; i < nexts; i++) player.Click("Next");
            Assert.Equal(page, PlayerPrefs.GetInt("page"));
            player.Click("Play");
            Assert.Equal(area, PlayerPrefs.GetInt("Area"));
            WaitFor(() => SceneManager.ActiveScene == "Game", 1f);
            player.Wait(0.1f);
            Assert.Equal(arena, PlayArea.Instance.Polygon.ToString());
            Assert.True(Shown(arena));
            Assert.Equal(area, PlayerPrefs.GetInt("LastPolygon"));

            Load("Main");
            Assert.Equal(page, PlayerPrefs.GetInt("page"));
            // Content offset is −1080 per page, e.g. page 3 gives −3240.
            Assert.Equal(new Vector2(-1080f * page, 0f), ((RectTransform)Find("Content").transform).anchoredPosition);
        }
    }
}
