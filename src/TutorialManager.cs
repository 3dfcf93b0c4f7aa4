using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the tutorial in the pentagon. Each step shows its text, then starts PointManager's tutorial
/// patterns, which call the next step back through PlayArea.
/// </summary>
public class TutorialManager : MonoBehaviour
{
    /// <summary>
    /// One MultiLanguage text per step: first points, synthesis, circle wind, gold.
    /// </summary>
    [SerializeField]
    private GameObject[] texts;

    /// <summary>
    /// Seconds a step's text stays before its points come.
    /// </summary>
    [SerializeField]
    private float textTime;

    [SerializeField]
    private Fade fade;

    public IEnumerator StartTutorial()
    {
        PlayArea.Instance.ActiveTutorial();
        yield return ShowText(0);
        PointManager.Instance.StartCoroutine(PointManager.Instance.TutorialPattern0());
    }

    public IEnumerator StartHapTutorial()
    {
        yield return ShowText(1);
        PointManager.Instance.StartCoroutine(PointManager.Instance.TutorialPattern2());
    }

    /// <summary>
    /// The first three points pay for the circle wind that the five slow points need.
    /// </summary>
    public IEnumerator StartCircleWindTutorial()
    {
        yield return ShowText(2);
        yield return PointManager.Instance.StartCoroutine(PointManager.Instance.TutorialPattern2point625());
        PointManager.Instance.StartCoroutine(PointManager.Instance.TutorialPattern2point75());
    }

    public IEnumerator EndTutorial()
    {
        yield return ShowText(3);
        yield return PointManager.Instance.StartCoroutine(PointManager.Instance.TutorialPattern4());
        PointManager.Instance.StartCoroutine(PointManager.Instance.TutorialPattern3());
    }

    public IEnumerator ReallyEndTutorial()
    {
        PlayerPrefs.SetInt("DoneTutorial", 1);
        yield return fade.StartCoroutine(fade.FadeOut());
        SceneManager.LoadScene("Main");
    }

    private IEnumerator ShowText(int step)
    {
        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].SetActive(i == step);
        }
        yield return new WaitForSeconds(textTime);
    }
}
