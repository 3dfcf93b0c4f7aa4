/*
 * Switches the game's UI panels by activating and deactivating GameObjects assigned in the
 * Inspector. Start shows Play through ShowPanel, which hides the other three panels first.
 * ShowPause, ShowPopup and CancelPopup each toggle a single panel and leave the rest as they are.
 * ShowGameOver hides the play objects and reveals the result area that matches PlayArea's current
 * polygon.
 */
using UnityEngine;

public class PanelManager : MonoBehaviour
{
    public GameObject Play;
    public GameObject Pause;
    public GameObject GameOver;
    public GameObject Popup;

    public GameObject _Object;
    public GameObject _UI;
    public GameObject _Scoreboard;
    public GameObject Area_t;
    public GameObject Area_p;
    public GameObject Area_h;
    public GameObject Area_c;

    // Start is called before the first frame update
    void Start()
    {

        ShowPlay();

    }

    public void ShowPlay()
    {
        ShowPanel(Play);
    }

    public void ShowPause()
    {
        Pause.SetActive(true);
    }

    public void ShowPopup()
    {
        Popup.SetActive(true);
    }

    public void CancelPopup()
    {
        Popup.SetActive(false);
    }

    public void ShowGameOver()
    {
        GameOver.SetActive(true);
        _Object.SetActive(false);
        _UI.SetActive(false);
        _Scoreboard.SetActive(false);
        // One area object is enabled for each of the four listed polygons; any other value shows
        // none.
        switch (PlayArea.Instance.Polygon)
        {
            case Polygon.Triangle:
                Area_t.SetActive(true);
                break;
            case Polygon.Pentagon:
                Area_p.SetActive(true);
                break;
            case Polygon.Heptagon:
                Area_h.SetActive(true);
                break;
            case Polygon.Circle:
                Area_c.SetActive(true);
                break;
            default:
                break;
        }
    }

    public void ShowPanel(GameObject panel)
    {
        Pause.SetActive(false);
        GameOver.SetActive(false);
        Play.SetActive(false);
        Popup.SetActive(false);
        panel.SetActive(true);
    }

}
