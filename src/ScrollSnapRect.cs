using UnityEngine;

/// <summary>
/// Arena pages of the main screen, one page per content child. It opens on startingPage, moves one
/// page at a time, and saves the page shown as "page".
/// </summary>
public class ScrollSnapRect : MonoBehaviour
{
    /// <summary>
    /// Set by LastPolygonM in Awake, before Start shows it.
    /// </summary>
    public int startingPage;

    [SerializeField]
    private RectTransform content;

    [SerializeField]
    private float pageWidth;

    private int currentPage;

    private void Start()
    {
        SetPage(startingPage);
    }

    public void NextScreen()
    {
        SetPage(currentPage + 1);
    }

    public void PreviousScreen()
    {
        SetPage(currentPage - 1);
    }

    private void SetPage(int page)
    {
        currentPage = Mathf.Clamp(page, 0, content.childCount - 1);
        content.anchoredPosition = new Vector2(-currentPage * pageWidth, 0f);
        PlayerPrefs.SetInt("page", currentPage);
    }
}
