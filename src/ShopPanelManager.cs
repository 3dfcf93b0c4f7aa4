/*
 * Shows one of six bubble objects at a time; each numbered wrapper passes its fixed bubble to
 * ShowBubble.
 */
using UnityEngine;

public class ShopPanelManager : MonoBehaviour
{
    public GameObject Bubble1;
    public GameObject Bubble2;
    public GameObject Bubble3;
    public GameObject Bubble4;
    public GameObject Bubble5;
    public GameObject Bubble6;

    public void ShowBubble1() => ShowBubble(Bubble1);
    public void ShowBubble2() => ShowBubble(Bubble2);
    public void ShowBubble3() => ShowBubble(Bubble3);
    public void ShowBubble4() => ShowBubble(Bubble4);
    public void ShowBubble5() => ShowBubble(Bubble5);
    public void ShowBubble6() => ShowBubble(Bubble6);


    /// <summary>
    /// Hides all six first and activates the given one last, so the chosen bubble stays visible
    /// even though it is one of those just hidden.
    /// </summary>
    public void ShowBubble(GameObject bubble)
    {
        Bubble1.SetActive(false);
        Bubble2.SetActive(false);
        Bubble3.SetActive(false);
        Bubble4.SetActive(false);
        Bubble5.SetActive(false);
        Bubble6.SetActive(false);

        bubble.SetActive(true);
    }

}
