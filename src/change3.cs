/*
 * Mirrors the on-screen joystick setting on its button: "JOYS" 0 or a missing key shows bOn and 1
 * shows bOff, and joyStickButton swaps the sprite on each click.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Button))]

public class change3 : MonoBehaviour
{

    public Button mybutton;
    public Sprite bOn;
    public Sprite bOff;
    int joyS;
    // Start is called before the first frame update
    void Start()
    {
        mybutton = GetComponent<Button>();
        startJoy();
    }
    private void startJoy()
    {
        joyS = PlayerPrefs.GetInt("JOYS");
        if (joyS == 0)
        {
            mybutton.image.overrideSprite = bOn;
        }
        else if (joyS == 1)
        {
            mybutton.image.overrideSprite = bOff;
        }
    }
    /// <summary>
    /// The swap depends only on the sprite currently shown, not on the stored value.
    /// </summary>
    public void joyStickButton()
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
