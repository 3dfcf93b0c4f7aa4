/*
 * Mirrors the music setting on its button: at Start, "BGM" 0 or a missing key shows bOn and 1
 * shows bOff, and BGM_Button then alternates the sprite on each click.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Button))]

public class change4 : MonoBehaviour
{
    public Button mybutton;
    public Sprite bOn;
    public Sprite bOff;
    int bGm;
    // Start is called before the first frame update
    void Start()
    {
        mybutton = GetComponent<Button>();
        startBGM();
    }
    private void startBGM()
    {
        bGm = PlayerPrefs.GetInt("BGM");

        // Other stored values leave overrideSprite unset, so the image's own sprite shows.
        if (bGm == 0)
        {
            mybutton.image.overrideSprite = bOn;
        }
        else if (bGm == 1)
        {
            mybutton.image.overrideSprite = bOff;
        }
    }
    public void BGM_Button()
    {
        if (mybutton.image.overrideSprite == bOn)
        {
            mybutton.image.overrideSprite = bOff;
        }
        else
        {
            mybutton.image.overrideSprite = bOn;
        }
    }
}
