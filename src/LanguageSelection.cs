/*
 * Drives the language-choice screen: it fades in on Start and saves the chosen language number.
 * When asked to continue, it fades out and then loads "Main" if the tutorial is done, otherwise
 * "Game".
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LanguageSelection : MonoBehaviour {
    [SerializeField]
    private Fade fade;

    private void Start() {
        fade.StartCoroutine(fade.FadeIn());
    }

    private IEnumerator LoadTutorialScene() {
        // Yielding on the fade coroutine holds the scene load until the fade-out has finished.
        yield return fade.StartCoroutine(fade.FadeOut());

        if(PlayerPrefs.GetInt("DoneTutorial") == 1) {
            SceneManager.LoadScene("Main");
        } else {
            SceneManager.LoadScene("Game");
        }
    }

    public void SetLanguage(int type) {
        PlayerPrefs.SetInt("LanguageType", type);
    }

    public void LoadTutorial() {
        StartCoroutine(LoadTutorialScene());
    }
}
