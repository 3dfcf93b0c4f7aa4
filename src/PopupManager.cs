/*
 * Gives each of nine popup objects a parameterless show method that UI buttons can call, all
 * routed through ShowPopup. ShowPopup hides every popup before activating the requested one, so at
 * most one of the nine is visible. The two cancel methods hand off to the Main_PanelManager or
 * PanelManager found on the same GameObject in Start, so both components must sit beside this one.
 */
using UnityEngine;

public class PopupManager : MonoBehaviour
{
    public GameObject Popup1;
    public GameObject Popup2;
    public GameObject Popup3;
    public GameObject Popup4;
    public GameObject Popup5;
    public GameObject Popup6;
    public GameObject Popup7;
    public GameObject Popup8;
    public GameObject Popup9;

    Main_PanelManager panelManager;
    PanelManager panelM;

    void Start()
    {
        panelManager = GetComponent<Main_PanelManager>();
        panelM = GetComponent<PanelManager>();
    }

    public void ShowPopup1()
    {
        ShowPopup(Popup1);
    }

    public void ShowPopup2()
    {
        ShowPopup(Popup2);
    }

    public void ShowPopup3()
    {
        ShowPopup(Popup3);
    }

    public void ShowPopup4()
    {
        ShowPopup(Popup4);
    }

    public void ShowPopup5()
    {
        ShowPopup(Popup5);
    }

    public void ShowPopup6()
    {
        ShowPopup(Popup6);
    }

    public void ShowPopup7()
    {
        ShowPopup(Popup7);
    }

    public void ShowPopup8()
    {
        ShowPopup(Popup8);
    }

    public void ShowPopup9()
    {
        ShowPopup(Popup9);
    }

    public void CancelPopup()
    {
        panelManager.ShowMain();
    }

    public void CancelPopup2()
    {
        panelM.CancelPopup();
    }

    public void ShowPopup(GameObject popup)
    {
        Popup1.SetActive(false);
        Popup2.SetActive(false);
        Popup3.SetActive(false);
        Popup4.SetActive(false);
        Popup5.SetActive(false);
        Popup6.SetActive(false);
        Popup7.SetActive(false);
        Popup8.SetActive(false);
        Popup9.SetActive(false);

        // If the object passed in is not one of the nine, all nine stay hidden and it is shown as
        // well.
        popup.SetActive(true);
    }
}
