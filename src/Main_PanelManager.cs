/*
 * Shows one of three panels at a time and uses a saved counter to show the popup panel only on the
 * first launch. Awake loads the counter before Start checks it; Start raises it to 2 and saves it,
 * so later launches go to the main panel.
 */
using UnityEngine;

public class Main_PanelManager : MonoBehaviour
{
    public GameObject Main;
    public GameObject Popup;
    public GameObject Credit;

    int counter = 1;

    int savedcnt = 1;
    private string KeyString = "Counter";

    void Awake()
    {
        // A missing key reads as 1, the first visit.
        savedcnt = PlayerPrefs.GetInt(KeyString, 1);
        counter = savedcnt;
    }

    void Start()
    {
        if (counter == 1)
        {
            // Only Popup is activated here; Main and Credit keep whatever state the scene gave
            // them.
            Popup.SetActive(true);

            counter++;
            PlayerPrefs.SetInt(KeyString, counter);
        }
        else
        {
            ShowMain();
        }
    }

    public void ShowMain()
    {
        ShowPanel(Main);
    }

    public void ShowPopup()
    {
        ShowPanel(Popup);
    }

    public void ShowCredit()
    {
        ShowPanel(Credit);
    }

    public void ShowPanel(GameObject panel)
    {
        // Hiding all three first leaves only the requested panel visible.
        Main.SetActive(false);
        Popup.SetActive(false);
        Credit.SetActive(false);

        panel.SetActive(true);
    }
}
