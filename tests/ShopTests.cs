/*
 * Checks the shop's gold bookkeeping, the three-slot wear limit and coupons, then loads Game to
 * check what worn items change. The changed values are the ItemManager figures, wind range and the
 * circle-wind requirement. The last tests drive PointManager directly, checking that random
 * patterns do not repeat and that gold waves launch the expected number of yellow points. OpenShop
 * and LoadGame seed PlayerPrefs before loading, so every test starts from stored values it sets
 * itself. Gold is read from PlayerPrefs and compared with the shop's label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ShopTests : Play
    {
        private static string Text(string name) => Find<Text>(name).text;

        private static string Sprite(string name) => Find<Image>(name).sprite.name;

        private static int Gold => PlayerPrefs.GetInt("gold");

        /// <summary>
        /// Marks the tutorial as done and seeds the stored gold before loading Main, then opens the
        /// shop panel.
        /// </summary>
        private void OpenShop(int gold)
        {
            PlayerPrefs.SetInt("DoneTutorial", 1);
            PlayerPrefs.SetInt("gold", gold);
            Load("Main");
            player.Click("Shop");
        }

        /// <summary>
        /// Area selects the arena read by the game, e.g. 5 for the pentagon and 0 for the circle.
        /// The default 0.05 s of frames lets the scene set itself up.
        /// </summary>
        private void LoadGame(int area, float seconds = 0.05f)
        {
            PlayerPrefs.SetInt("DoneTutorial", 1);
            PlayerPrefs.SetInt("Area", area);
            Load("Game", seconds);
        }

        [Fact]
        public void Buying_upgrading_and_wearing_an_item_spends_gold_and_shows_price_level_bubble_and_stamp()
        {
            // Language 1 makes the bubble texts below come out in Korean.
            PlayerPrefs.SetInt("LanguageType", 1);
            OpenShop(300);
            Assert.Equal("300", Text("GoldText"));

            player.Click("Bubble1");
            Assert.True(Find("Bubble1Text").activeSelf);
            Assert.Equal("바람 세기 +20%", Text("Bubble1Text"));

            // Buying item 1 takes 80, so 300 becomes 220.
            player.Click("Buy1");
            Assert.Equal("220", Text("GoldText"));
            Assert.Equal("1", Text("Level1"));
            Assert.Equal("204 Gold", Text("Cost1"));

            // The label formats the stored float price with "00", which rounds, while the charge
            // casts it with (int), which truncates. A stored price between 203.5 and 204 shows as
            // 204 but takes 203: 220 − 203 = 17.
            player.Click("Upgrade1");
            Assert.Equal("17", Text("GoldText"));
            Assert.Equal("2", Text("Level1"));
            Assert.Equal("바람 세기 +28%", Text("Bubble1Text"));

            // With 17 gold the upgrade is refused. The shop sound plays as the cue, and level and
            // gold stay as they were.
            Assert.False(Find<AudioSource>("ShopSound").isPlaying);
            player.Click("Upgrade1");
            Assert.True(Find<AudioSource>("ShopSound").isPlaying);
            Assert.Equal("2", Text("Level1"));
            Assert.Equal(17, Gold);

            // Wearing puts the item's stamp into the first free slot and swaps its Wear button for
            // Release.
            player.Click("Wear1");
            Assert.Equal("stamp1", Sprite("Slot1"));
            Assert.Equal("slot", Sprite("Slot2"));
            Assert.True(Find("Gr1").activeSelf);
            Assert.True(Find("Release1").activeSelf);
            Assert.False(Find("Wear1").activeSelf);
        }

        /// <summary>
        /// Rows give item, purchase price and level cap: items 1–5 stop at 7 and item 6 at 3.
        /// </summary>
        [Theory]
        [InlineData(1, 80, 7)]
        [InlineData(2, 90, 7)]
        [InlineData(3, 60, 7)]
        [InlineData(4, 90, 7)]
        [InlineData(5, 80, 7)]
        [InlineData(6, 500, 3)]
        public void Upgrades_charge_the_stored_price_and_stop_at_the_cap_with_the_max_badge(int item, int price, int cap)
        {
            OpenShop(100000);
            player.Click("Buy" + item);
            Assert.Equal(100000 - price, Gold);

            // At each level the label, the max badge (only at the cap) and the formatted stored
            // cost are checked. An upgrade below the cap charges the truncated cost; at the cap it
            // charges nothing. For item 6, levels 1 and 2 charge and the click at 3 does not.
            for (int level = 1; level <= cap; level++)
            {
                Assert.Equal(level.ToString(), Text("Level" + item));
                Assert.Equal(level == cap, Find("max" + item).activeSelf);
                float cost = PlayerPrefs.GetFloat("Cost" + item);
                Assert.Equal(cost.ToString("00") + " Gold", Text("Cost" + item));
                int before = Gold;
                player.Click("Upgrade" + item);
                Assert.Equal(level < cap ? before - (int)cost : before, Gold);
                Assert.Equal(Gold.ToString(), Text("GoldText"));
            }
            Assert.Equal(cap.ToString(), Text("Level" + item));
            Assert.True(Find("max" + item).activeSelf);
            Assert.False(Find<Text>("Cost" + item).enabled);
        }

        [Fact]
        public void A_fourth_item_flashes_red_and_is_not_worn_until_another_is_released()
        {
            // Four purchases cost 80 + 90 + 60 + 90 = 320, well within 1000.
            OpenShop(1000);
            foreach (var n in new[] { 1, 2, 3, 4 }) player.Click("Buy" + n);
            foreach (var n in new[] { 1, 2, 3 }) player.Click("Wear" + n);
            Assert.Equal(new[] { "stamp1", "stamp2", "stamp3" }, Slots());

            // All three slots are full, so the fourth item is refused. The red flash and sound
            // play, Item4 stays 0 and its Wear button remains. The flash must be gone within 0.2
            // s.
            player.Click("Wear4");
            Assert.True(Find("Red").activeSelf);
            Assert.True(Find<AudioSource>("ShopSound").isPlaying);
            Assert.Equal(0, PlayerPrefs.GetInt("Item4"));
            Assert.False(Find("Gr4").activeSelf);
            Assert.True(Find("Wear4").activeSelf);
            Assert.Equal(new[] { "stamp1", "stamp2", "stamp3" }, Slots());
            player.Wait(0.2f);
            Assert.False(Find("Red").activeSelf);

            // Releasing the middle item closes the gap: stamp3 moves up and the empty slot goes
            // last, so the next item fills slot 3.
            player.Click("Release2");
            Assert.Equal(new[] { "stamp1", "stamp3", "slot" }, Slots());
            Assert.False(Find("Gr2").activeSelf);
            player.Click("Wear4");
            Assert.Equal(new[] { "stamp1", "stamp3", "stamp4" }, Slots());
            Assert.Equal(3, PlayerPrefs.GetInt("wearCount"));
        }

        private static string[] Slots() => new[] { Sprite("Slot1"), Sprite("Slot2"), Sprite("Slot3") };

        /// <summary>
        /// The first valid code adds 150 and the second 100, giving 250. Repeating either code
        /// shows CouponMore and adds nothing; an unknown code shows CouponNo.
        /// </summary>
        [Fact]
        public void Coupons_pay_once_each_and_an_unknown_code_is_refused()
        {
            OpenShop(0);
            player.Click("ShopClose");
            player.Click("Coupon");
            Coupon("FreeFreeGold", "CouponOkPopup");
            Assert.Equal(150, Gold);
            Coupon("FreeFreeGold", "CouponMore");
            Coupon("FacebookGold", "CouponOkPopup");
            Coupon("FacebookGold", "CouponMore");
            Coupon("GiveMeGold", "CouponNo");
            Assert.Equal(250, Gold);
            player.Click("CouponClose");
            // Reopening the shop must show the gold added outside it.
            player.Click("Shop");
            Assert.Equal("250", Text("GoldText"));
        }

        /// <summary>
        /// Exactly the named popup among the three must be active. It is closed afterwards so the
        /// next code starts from a clean panel.
        /// </summary>
        private void Coupon(string code, string popup)
        {
            player.Type("CouponCode", code);
            player.Click("CouponOk");
            foreach (var name in new[] { "CouponOkPopup", "CouponMore", "CouponNo" })
            {
                Assert.Equal(name == popup, Find(name).activeSelf);
            }
            player.Click("CouponPopupClose");
        }

        [Fact]
        public void A_worn_range_item_makes_winds_fly_further_and_shows_in_the_item_box()
        {
            // Measured before any purchase, when the item box still has no sprite.
            float plain = WindFlight();
            Assert.Null(Find<Image>("Kan1").sprite);

            // 90 is exactly item 2's price.
            OpenShop(90);
            player.Click("Buy2");
            player.Click("Wear2");
            float worn = WindFlight();

            Assert.Equal("item2", Sprite("Kan1"));
            Assert.InRange(plain, 400f, 480f);
            Assert.InRange(worn, 600f, 700f);
        }

        /// <summary>How far from the centre a wind fired from the top zone goes back to the pool.</summary>
        private float WindFlight()
        {
            // Pentagon arena with 0.4 s of frames before touching side 0, the top zone. The wind
            // is then stepped for up to 120 frames, two seconds, until it turns inactive. Its last
            // position is read afterwards.
            LoadGame(5, 0.4f);
            player.Touch(0.1f, Zone(5, 0));
            var wind = Find("Wind");
            Assert.True(wind.activeSelf);
            for (int i = 0; i < 120 && wind.activeSelf; i++) player.Frames(1 / 60f);
            Assert.False(wind.activeSelf);
            return ((Vector2)wind.transform.position).magnitude;
        }

        [Fact]
        public void Item_five_scales_the_worn_boosts_and_divides_the_circle_wind_cost()
        {
            // Stores a boost value per key; the Wear calls below set which items are worn.
            var stored = new[] { ("itemMultiplier", 2f), ("windDForceP", 1.2f), ("windDFoceM", 0.8f), ("windRange", 1.1f), ("circleWind", 0.8f), ("windColoring", 1.3f), ("noEnemy", 2.9f) };
            foreach (var (key, value) in stored) PlayerPrefs.SetFloat(key, value);

            // With item 5 worn, each worn boost is doubled by itemMultiplier 2: 1.2 → 2.4, 0.8 →
            // 1.6 and 1.3 → 2.6. Range stays at 1 because item 2 is off, and the circle wind
            // requires 10.
            Wear(5, 1, 4);
            Assert.Equal(2.4f, ItemManager.windDecreaseForce, 4);
            Assert.Equal(1.6f, ItemManager.windIncreaseForce, 4);
            Assert.Equal(2.6f, ItemManager.windColoring, 4);
            Assert.Equal(1f, ItemManager.windRange);
            Assert.Equal("10", Text("Require"));
            Assert.Equal(0, ItemManager.noEnemy);

            // Range becomes 1.1 × 2 = 2.2, and circleWind 0.8 / 2 = 0.4 brings the requirement to
            // 10 × 0.4 = 4. Coloring falls back to 1 once its item is off.
            Wear(5, 2, 3);
            Assert.Equal(2.2f, ItemManager.windRange, 4);
            Assert.Equal(0.4f, ItemManager.circleWind, 4);
            Assert.Equal("4", Text("Require"));
            Assert.Equal(1f, ItemManager.windColoring);

            // Without item 5 the range stays at the stored 1.1, and the stored 2.9 comes out as 2.
            Wear(2, 6);
            Assert.Equal(1.1f, ItemManager.windRange, 4);
            Assert.Equal(2, ItemManager.noEnemy);
        }

        private void Wear(params int[] items)
        {
            // Writes all six flags each time, so an item worn for one load is off in the next
            // unless listed again.
            for (int n = 1; n <= 6; n++) PlayerPrefs.SetInt("Item" + n, items.Contains(n) ? 1 : 0);
            LoadGame(5);
        }

        [Fact]
        public void A_normal_pattern_never_follows_itself()
        {
            // Patterns are random, so 24 runs give a repeat many chances to show.
            for (int run = 0; run < 24; run++)
            {
                LoadGame(5);
                var points = PointManager.Instance;
                int first = Started(() => points.CallRandomPentagonPattern());
                int next = Started(() => points.CallRandomPentagonPattern(first));
                Assert.NotEqual(first, next);
            }
        }

        /// <summary>Pentagon easy patterns 0-5 by their first shot (side:size of each point).</summary>
        private static readonly string[] firstShots = { "4:60", "0:45", "0:45 2:45 4:45", "4:45", "1:45 3:45", "3:60" };

        /// <summary>
        /// Snapshots the active points and runs the call. It then encodes each newly active point
        /// as its pentagon side (the ZoneOf formula) and rounded scale, sorts the codes and looks
        /// up the joined text in firstShots. An unmatched signature fails with the text in the
        /// message.
        /// </summary>
        private static int Started(Action call)
        {
            var before = PointManager.Instance.Points.Where(p => p.gameObject.activeSelf).ToList();
            call();
            var shot = PointManager.Instance.Points
                .Where(p => p.gameObject.activeSelf && !before.Contains(p))
                .Select(p =>
                {
                    float angle = Mathf.Atan2(p.transform.position.y, p.transform.position.x) * Mathf.Rad2Deg;
                    int side = ((int)Math.Round((angle - 90f) / 72f) % 5 + 5) % 5;
                    return side + ":" + Math.Round(p.transform.localScale.x);
                })
                .OrderBy(s => s);
            int pattern = Array.IndexOf(firstShots, string.Join(" ", shot));
            Assert.True(pattern >= 0, "unknown pattern " + string.Join(" ", shot));
            return pattern;
        }

        [Fact]
        public void The_gold_wave_starts_after_the_easy_and_hard_patterns_with_three_to_five_gold_points()
        {
            LoadGame(5);
            // Stops the arena's running coroutines so the count covers what the call below starts.
            PlayArea.Instance.StopAllCoroutines();
            var points = PointManager.Instance;
            // Setting the count to 4 makes the next pattern call start the gold wave, and the
            // count must stay 4 afterwards.
            points.PatternCount = 4;
            // done never returns true, so the full 2.6 s is watched.
            int gold = GoldPoints(() => points.CallRandomPentagonPattern(), () => false, 2.6f);
            Assert.InRange(gold, 3, 5);
            Assert.Equal(4, points.PatternCount);
            Assert.False(points.IsExtreme);
        }

        [Fact]
        public void A_circle_gold_wave_turns_on_extreme_mode_raising_the_multiplier_and_the_gold_count()
        {
            PlayerPrefs.SetInt("VisualFX", 0);
            LoadGame(0);
            PlayArea.Instance.StopAllCoroutines();
            var points = PointManager.Instance;
            points.PatternCount = 4;
            // Stops watching once extreme mode turns on, at which point the multiplier must be
            // 1.05.
            int gold = GoldPoints(() => points.CallRandomCirclePattern(), () => points.IsExtreme, 3f);
            Assert.InRange(gold, 3, 5);
            Assert.True(points.IsExtreme);
            Assert.Equal(1.05f, points.ExtremeMultiplier, 4);

            // Waits up to 180 frames, three seconds, for the arena to leave the circle.
            for (int i = 0; i < 180 && PlayArea.Instance.Polygon == Polygon.Circle; i++) player.Frames(1 / 60f);
            Assert.NotEqual(Polygon.Circle, PlayArea.Instance.Polygon);
            PlayArea.Instance.StopAllCoroutines();
            // Runs until the multiplier passes 1.07, i.e. its next step to 1.1. This second wave
            // must launch more gold points, 5 to 8.
            gold = GoldPoints(points.StartGoldPatterns, () => points.ExtremeMultiplier > 1.07f, 4.5f);
            Assert.InRange(gold, 5, 8);
            Assert.Equal(1.1f, points.ExtremeMultiplier, 4);
        }

        /// <summary>Gold (yellow) points launched after the call, until done() or the time is up.</summary>
        private int GoldPoints(Action call, Func<bool> done, float seconds)
        {
            // The set holds points currently yellow and active. A point staying yellow for many
            // frames counts once, and leaving it on deactivation lets a reused pooled point count
            // again.
            var active = new HashSet<Point>();
            int launched = 0;
            void Count()
            {
                foreach (var p in PointManager.Instance.Points)
                {
                    bool on = p.gameObject.activeSelf && p.Renderer.color == Color.yellow;
                    if (on && active.Add(p)) launched++;
                    if (!p.gameObject.activeSelf) active.Remove(p);
                }
            }
            // Counting right after the call, before any frame, catches points the call activates
            // at once.
            call();
            Count();
            for (int i = 0; i < seconds * 60 && !done(); i++)
            {
                player.Frames(1 / 60f);
                Count();
            }
            return launched;
        }
    }
}
