/*
 * Plays the launch sequence. It fades in from black, waits for the Logo animation to finish, fades
 * back to black, then loads Main if the tutorial is done or Language otherwise. Escape quits the
 * app at any time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour
{
    [SerializeField]
    private Image fade;

    [SerializeField]
    private float fadeSpeed;

    private Animator animator;

    private WaitForSeconds delay = new WaitForSeconds(0.01f);

    private void Awake()
    {
        Application.targetFrameRate = 60;
        // These preferences are overwritten on every launch, not only the first.
        PlayerPrefs.SetInt("LastPolygon", 3);
        PlayerPrefs.SetInt("VisualFX", 1);
        animator = GetComponent<Animator>();
    }

    private void Start()
    {
        StartCoroutine(UpdateIntro());
    }

    private void Update()
    {
        BackButton();
    }

    IEnumerator UpdateIntro()
    {
        // Float steps, unlike Fade's decimal steps. With fadeSpeed 0.1 the last alpha may land
        // just above 0 rather than exactly on it.
        for (float i = 1 - fadeSpeed; i >= 0; i -= fadeSpeed)
        {
            fade.color = new Color(0, 0, 0, i);
            yield return delay;
        }
        animator.SetTrigger("Logo");
        while (true)
        {
            // Waits until layer 0 is in the Logo state and has played through once (normalizedTime
            // at least 1). A transition that has not yet entered Logo keeps the loop waiting.
            AnimatorStateInfo animInfo = animator.GetCurrentAnimatorStateInfo(0);
            if (animInfo.IsName("Logo") && animInfo.normalizedTime >= 1)
            {
                break;
            }
            yield return delay;
        }
        for (float i = fadeSpeed; i <= 1; i += fadeSpeed)
        {
            fade.color = new Color(0, 0, 0, i);
            yield return delay;
        }

        // Only the value 1 counts as done, so an unset key sends the player to the Language scene.
        if(PlayerPrefs.GetInt("DoneTutorial") == 1)
        {
            SceneManager.LoadScene("Main");
        }
        else
        {
            SceneManager.LoadScene("Language");
        }
        
    }

    void BackButton()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
