/*
 * Shows the visual-effects button's state: Start reads "VisualFX" to pick a sprite, and
 * visualButton swaps sprites on each click without reading or writing the setting.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Button))]

public class change2 : MonoBehaviour
{

    public Button mybutton;
    public Sprite bOn;
    public Sprite bOff;
    int vFx;
    // Start is called before the first frame update
    void Start()
    {
        mybutton = GetComponent<Button>();
        startVisual();
    }
    private void startVisual()
    {
        // A missing key counts as 1 here and shows bOn, while 0 shows bOff, which is the reverse
        // of the mapping in the other toggle buttons.
        vFx = PlayerPrefs.GetInt("VisualFX",1);
        if (vFx == 0)
        {
            mybutton.image.overrideSprite = bOff;
        }
        else if (vFx == 1)
        {
            mybutton.image.overrideSprite = bOn;
        }
    }
    public void visualButton()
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
