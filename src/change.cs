/*
 * Keeps an SFX button's sprite in step with the "SFX" setting. Start shows bOn for 0 or a missing
 * key and bOff for 1, and SFXStickButton then swaps to the other sprite on each click.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Button))]

public class change : MonoBehaviour
{

    public Button mybutton;
    public Sprite bOn;
    public Sprite bOff;
    int counter = 0;
    public AudioSource audio;
    int sFx;
    // Start is called before the first frame update
    void Start()
    {
        mybutton = GetComponent<Button>();
        startSFX();
    }
    private void startSFX()
    {
        sFx = PlayerPrefs.GetInt("SFX");
        // Any stored value other than 0 or 1 leaves overrideSprite unset, so the image's own
        // sprite shows.
        if (sFx == 0)
        {
            mybutton.image.overrideSprite = bOn;
        }
        else if (sFx == 1)
        {
            mybutton.image.overrideSprite = bOff;
        }
    }

    public void SFXStickButton()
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
