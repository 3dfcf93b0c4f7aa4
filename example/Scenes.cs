/*
 * Builds the intro and language-choice scenes in code and registers four builders with
 * SceneManager under their scene names. Each builder makes objects through the Build helpers, adds
 * components, then fills their serialized fields by name with Set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    /// <summary>
    /// The four scenes, built in code as the Unity editor laid them out. Objects are created in
    /// script execution order: whatever another script reads in Awake/OnEnable comes first.
    /// </summary>
    public static partial class Scenes
    {
        public static void Register()
        {
            SceneManager.Register("Intro", Intro);
            SceneManager.Register("Language", Language);
            SceneManager.Register("Main", Main);
            SceneManager.Register("Game", Game);
        }

        public static void Intro()
        {
            MainCamera();
            // The fade image is made first so it can be handed to the Intro script's field below.
            var fade = Img("Fade", null, null, Color.black);

            var intro = Obj("Intro");
            intro.Add<Image>().sprite = new Sprite("logo");
            var animator = intro.Add<Animator>();
            animator.AddState("Idle", 1f);
            animator.AddState("Logo", 1.5f);
            animator.AddTransition("Logo", true, "Logo");
            // Fields are set right after Add; since Awake waits while a builder runs, the script
            // already sees them.
            var script = intro.Add<Intro>();
            Set(script, "fade", fade);
            Set(script, "fadeSpeed", 0.05f);
        }

        public static void Language()
        {
            MainCamera();
            Languages();
            var ui = Obj("UI");
            LanguageText("Title", ui, "Choose a language", "언어를 선택하세요");
            var flag = Img("Flag", ui);
            var images = flag.gameObject.Add<ImageMultiLanguage>();
            // Sprites follow language index order, English then Korean, matching the two language
            // buttons.
            Set(images, "sprites", new[] { new Sprite("flagEnglish"), new Sprite("flagKorean") });
            Set(images, "ui", flag);

            // Made before the buttons because their callbacks call into this instance.
            var selection = Obj("LanguageSelection").Add<LanguageSelection>();
            Btn("Language0", ui, () => selection.SetLanguage(0));
            Btn("Language1", ui, () => selection.SetLanguage(1));
            Btn("Start", ui, selection.LoadTutorial);
            Set(selection, "fade", FadeImage(ui));
        }
    }
}
