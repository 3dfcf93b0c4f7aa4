/*
 * Reads the last polygon count from PlayerPrefs in Awake, defaulting to 3, and sets the scroll's
 * starting page: 3, 5 and 7 give pages 0, 1 and 2, and any other value gives page 3, the reverse
 * of the mapping in OnPlayButton.
 */
using UnityEngine;

public class LastPolygonM : MonoBehaviour
{
    ScrollSnapRect scroll;
    int polygonCtrl;

    int page1 = 0;
    int page2 = 1;
    int page3 = 2;
    int page4 = 3;

    void Awake()
    {
        scroll = GetComponent<ScrollSnapRect>();

        polygonCtrl = PlayerPrefs.GetInt("LastPolygon", 3);

        PolygonCheck();
    }

    public void PolygonCheck()
    {
        if (polygonCtrl == 3)
        {
            scroll.startingPage = page1;
        }
        else if(polygonCtrl == 5)
        {
            scroll.startingPage = page2;
        }
        else if(polygonCtrl == 7)
        {
            scroll.startingPage = page3;
        }
        else
        {
            scroll.startingPage = page4;
        }
    }
}
