using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        private static readonly string[][] bubbleTexts =
        {
            new[] { "Wind force +{0:0}%", "바람 세기 +{0:0}%" },
            new[] { "Wind range +{0:0}%", "바람 범위 +{0:0}%" },
            new[] { "Circle wind cost -{0:0}%", "원형 바람 비용 -{0:0}%" },
            new[] { "Colouring speed +{0:0}%", "색칠 속도 +{0:0}%" },
            new[] { "All items +{0:0.0}%", "모든 아이템 +{0:0.0}%" },
            new[] { "Free circle winds: {0:0}", "무료 원형 바람: {0:0}" },
        };

        private static readonly string[] credits =
        {
            "Sarahkang", "sns_Sarahkang", "SarahkangVideo", "video_Sarahkang",
            "Starbound", "sns_Starbound", "StarboundVideo", "video_Startbound",
            "Dancefloor", "sns_Dancefloor", "DancefloorVideo", "video_Dancefloor",
        };

        public static void Main()
        {
            MainCamera();
            Languages();
            var sound = Sounds();

            // The shop: managers on an object that is always active, the panel hidden.
            var shop = Obj("Shop");
            var shopUI = shop.Add<ShopUI>();
            var itemPer = shop.Add<ItemPer>();
            var shopUI2 = shop.Add<ShopUI2>();
            var bubbles = shop.Add<ShopPanelManager>();
            var slot = shop.Add<ItemSlot>();
            shopUI2.sfx = new AudioClip("warning");
            shopUI2.audioSource = Audio("ShopSound", shop, "warning");
            var shopPanel = Obj("ShopPanel", shop);
            shopUI.goldText = Label("GoldText", shopPanel, "0");
            Btn("ShopClose", shopPanel, () => shopPanel.SetActive(false));
            Btn("AddGold", shopPanel, shopUI.AddGold);
            Btn("Reset", shopPanel, shopUI.reButton);
            shopUI2.red = Img("Red", shopPanel, null, new Color(1f, 0f, 0f, 0.5f)).gameObject.Off();
            var slots = Obj("Slots", shopPanel);
            Set(slot, "items", new[] { Img("Slot1", slots, "slot"), Img("Slot2", slots, "slot"), Img("Slot3", slots, "slot") });
            Set(slot, "itemSprites", Sprites("stamp", 6));
            Set(slot, "slotSprites", new Sprite("slot"));
            for (int n = 1; n <= 6; n++)
            {
                ShopItem(n, shopPanel, shopUI, itemPer, bubbles, slot);
            }
            shopPanel.Off();

            // The menu: panel managers, popups, fade and volumes on the "MainUI" object.
            var menu = Obj("MainUI");
            var panels = menu.Add<Main_PanelManager>();
            var popups = menu.Add<PopupManager>();
            var fadeInOut = menu.Add<Fadeinout>();
            var music = menu.Add<BackMusic>();
            var mainUI = menu.Add<Main_MainUI>();
            mainUI.sfx = new AudioClip("button");
            mainUI.audioSource = Audio("ButtonSound", menu, "button");
            var group = Obj("FadeGroup", menu);
            fadeInOut.uiElement = group.Add<CanvasGroup>();
            fadeInOut.uiElement.alpha = 1f;

            var main = Obj("MainPanel", group);
            var scroll = Obj("Scroll", main);
            var snap = scroll.Add<ScrollSnapRect>();
            scroll.Add<LastPolygonM>();
            var content = Obj("Content", scroll);
            foreach (var page in new[] { "TrianglePage", "PentagonPage", "HeptagonPage", "CirclePage" })
            {
                Img(page, content, page);
            }
            Set(snap, "content", (RectTransform)content.transform);
            Set(snap, "pageWidth", 1080f);
            Btn("Prev", main, snap.PreviousScreen);
            Btn("Next", main, snap.NextScreen);
            Btn("Play", main, mainUI.OnPlayButton);
            Btn("Shop", main, () => shopPanel.SetActive(true));
            Btn("Credit", main, mainUI.OnCreditButtonClick);
            Btn("Language", main, mainUI.OnLanguageButtonClick);
            var visual = Btn("VisualFX", main);
            On(visual, mainUI.OnVisualButtonClick, Toggle<change2>(visual, "visualFX").visualButton);
            var joystick = Btn("Joystick", main);
            On(joystick, mainUI.OnJoystickButtonClick, Toggle<change3>(joystick, "joystick").joyStickButton);
            music.backVolume = Obj("BgmVolume", main).Add<Slider>();
            music.backVolume.value = 1f;
            music.sfxVolume = Obj("SfxVolume", main).Add<Slider>();
            music.sfxVolume.value = 1f;
            Set(music, "music", sound.backAudio);

            mainUI.CouponButton = Btn("Coupon", main, mainUI.Couponpagebutton);
            var coupon = Obj("Couponpage", main);
            shopUI.Coupon = Obj("CouponCode", coupon).Add<InputField>();
            Btn("CouponOk", coupon, shopUI.Couponcheck);
            Btn("CouponClose", coupon, mainUI.CouponpageClose);
            shopUI.ok = Label("CouponOkPopup", coupon, "Coupon used!").gameObject.Off();
            shopUI.no = Label("CouponNo", coupon, "Unknown coupon").gameObject.Off();
            shopUI.more = Label("CouponMore", coupon, "Coupon already used").gameObject.Off();
            Btn("CouponPopupClose", coupon, shopUI.ColsecouponPopup);
            mainUI.Couponpage = coupon.Off();

            var popup = Obj("PopupPanel", group);
            for (int n = 1; n <= 9; n++)
            {
                var page = Label("PopupPage" + n, popup, "How to play " + n + "/9").gameObject;
                Set(popups, "Popup" + n, n == 1 ? page : page.Off());
            }
            for (int n = 1; n <= 9; n++)
            {
                Btn("Popup" + n, popup, Act(popups, "ShowPopup" + n));
            }
            Btn("PopupCancel", popup, popups.CancelPopup);

            var credit = Obj("CreditPanel", group);
            Btn("Back", credit, mainUI.OnBackButtonClick);
            for (int i = 0; i < credits.Length; i += 2)
            {
                Btn(credits[i], credit, Act(mainUI, credits[i + 1]));
            }

            panels.Main = main;
            panels.Popup = popup.Off();
            panels.Credit = credit.Off();

            Set(shopUI, "fade", FadeImage(null));
        }

        /// <summary>One shop item: buy before it is owned; upgrade, wear and release after.</summary>
        private static void ShopItem(int n, GameObject panel, ShopUI shopUI, ItemPer itemPer, ShopPanelManager bubbles, ItemSlot slot)
        {
            var item = Img("Item" + n, panel, "item" + n).gameObject;
            Btn("Bubble" + n, item, Act(bubbles, "ShowBubble" + n));

            var before = Obj($"Item{n}_buybefor", item);
            Btn("Buy" + n, before, Act(shopUI, $"Item{n}_Buy_Button"), Act(itemPer, $"Item{n}_Perf"));

            var after = Obj($"Item{n}_buyafter", item);
            Btn("Upgrade" + n, after, Act(shopUI, $"Item{n}_EnrichUp"), Act(itemPer, $"Item{n}_Perf"));
            Set(shopUI, "costText" + n, Label("Cost" + n, after, ""));
            Set(shopUI, "upGText" + n, Label("Level" + n, after, ""));
            Set(itemPer, "WearButton" + n, Btn("Wear" + n, after, Act(itemPer, $"Itme{n}_Wear"), slot.SlotUpdate));
            Set(itemPer, "releaseButton" + n, Btn("Release" + n, after, Act(itemPer, $"Item{n}_rel"), slot.SlotUpdate));
            after.Off();

            var box = Obj($"item{n}Box", item);
            Set(shopUI, "ItemupGText" + n, Label("BoxLevel" + n, box, ""));
            Set(shopUI, $"item{n}Box", box.Off());
            Set(shopUI, "max" + n, Img("max" + n, item, "max").gameObject.Off());
            Set(itemPer, "Gr" + n, Img("Gr" + n, item, "green").gameObject.Off());
            Set(shopUI, $"Item{n}_buybefor", before);
            Set(shopUI, $"Item{n}_buyafter", after);

            var bubble = Obj($"Bubble{n}Text", item);
            bubble.Add<Text>();
            var text = bubble.Add<ShopMultiLanguage>();
            Set(text, "texts", bubbleTexts[n - 1]);
            Set(itemPer, "bubbleText" + n, text);
            Set(bubbles, "Bubble" + n, bubble.Off());
        }

        /// <summary>SoundManager with its two sources: the menu music and the tutorial track.</summary>
        private static SoundManager Sounds()
        {
            var go = Obj("SoundManager");
            var sound = go.Add<SoundManager>();
            sound.backAudio = Audio("BackAudio", go, "bgm");
            sound.tutorialBgm = Audio("TutorialBgm", go, "tutorialBgm");
            return sound;
        }
    }
}
