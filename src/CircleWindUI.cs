/*
 * Runs the paid circle-wind button and a free variant, and tracks the rising point cost and
 * cooldown. Fire needs the score to reach requirePoint and the cooldown to be over. It then
 * deducts the cost, starts a cooldown that grows with each use, raises the next cost, and asks
 * WindManager to fire the pattern for the current play-area polygon. FireNoEnemy fires the same
 * patterns for free, limited only by a 0.2 s delay. It marks the shot with IsNoEnemy and counts it
 * in ItemManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CircleWindUI : MonoBehaviour
{
    [SerializeField]
    private Text require;

    [SerializeField]
    private Image cooldownImage;

    public static CircleWindUI Instance { get; private set; }

    /// <summary>
    /// Uses so far plus one. Both the cost (count*5+5) and the cooldown are derived from it.
    /// </summary>
    private int count = 1;

    private int requirePoint;

    private bool canFire = true;

    private bool isNoEnemy;

    public bool IsNoEnemy => isNoEnemy;

    private bool canNoEnemy = true;

    private WaitForSeconds noEnemyDelay = new WaitForSeconds(0.2f);

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // With count at 1 the base cost is 10, then scaled by ItemManager.circleWind.
        SetRequire(count * 5 + 5);
    }

    public void Fire()
    {
        if (canFire && Scoreboard.Instance.Score >= requirePoint)
        {
            DisableButton();
            // StartCoroutine runs Cooldown up to its first yield right away, so its cooltime uses
            // count before the increment below. The first cooldown is 1*2^1 = 2, times circleWind.
            StartCoroutine(Cooldown());
            // Clears the flag set by FireNoEnemy, so the shot fired here counts as a paid one.
            isNoEnemy = false;
            PointManager.Instance.DisableColored(requirePoint);
            Scoreboard.Instance.SetPoint(Scoreboard.Instance.Score - requirePoint);
            count++;
            // Example: after the first paid shot count becomes 2, so the next cost is 15 times
            // circleWind, truncated to an integer.
            SetRequire(count * 5 + 5);
            switch (PlayArea.Instance.Polygon)
            {
                case Polygon.Circle:
                    WindManager.Instance.CircleCircleWindFire();
                    break;

                case Polygon.Triangle:
                    WindManager.Instance.TriangleCircleWindFire();
                    break;

                case Polygon.Pentagon:
                    WindManager.Instance.PentagonCircleWindFire();
                    break;

                case Polygon.Heptagon:
                    WindManager.Instance.HeptagonCircleWindFire();
                    break;
            }
        }
    }

    public void FireNoEnemy()
    {
        if (canNoEnemy)
        {
            StartCoroutine(CooldownNoEnemy());
            ItemManager.Instance.noEnemyCount++;
            isNoEnemy = true;
            switch (PlayArea.Instance.Polygon)
            {
                case Polygon.Circle:
                    WindManager.Instance.CircleCircleWindFire();
                    break;

                case Polygon.Triangle:
                    WindManager.Instance.TriangleCircleWindFire();
                    break;

                case Polygon.Pentagon:
                    WindManager.Instance.PentagonCircleWindFire();
                    break;

                case Polygon.Heptagon:
                    WindManager.Instance.HeptagonCircleWindFire();
                    break;
            }
        }
    }

    private void SetRequire(int requirePoint)
    {
        // The cast truncates. With circleWind at 0.5, a base of 15 gives 7.
        this.requirePoint = (int)(requirePoint * ItemManager.circleWind);
        UpdateRequire();
    }

    /// <summary>
    /// Only brightens the button when it can fire. Dimming happens in DisableButton when a shot is
    /// fired.
    /// </summary>
    public void UpdateRequire()
    {
        require.text = requirePoint.ToString();
        if (canFire && Scoreboard.Instance.Score >= requirePoint)
        {
            EnableButton();
        }
    }
    IEnumerator CooldownNoEnemy()
    {
        canNoEnemy = false;
        yield return noEnemyDelay;
        canNoEnemy = true;
    }

    private void EnableButton()
    {
        require.color = Color.white;
        cooldownImage.color = Color.white;
    }

    private void DisableButton()
    {
        require.color = new Color(1, 1, 1, 0.4f);
        cooldownImage.color = new Color(1, 1, 1, 0.4f);
    }

    private WaitForSeconds delay = new WaitForSeconds(0.01f);

    IEnumerator Cooldown()
    {
        canFire = false;
        // Example: a second paid shot (count 2) gives 2*4 = 8 times circleWind. The loop takes
        // about one 0.01 s wait per 0.01 step, so about that many seconds, and longer if frames
        // are slower.
        float cooltime = count * Mathf.Pow(2, count) * ItemManager.circleWind;
        for (float i = cooltime; i >= 0; i -= 0.01f)
        {
            // Drains the cooldown image fill from 1 down toward 0.
            cooldownImage.fillAmount = i / cooltime;
            yield return delay;
        }
        canFire = true;
        if (canFire && Scoreboard.Instance.Score >= requirePoint)
        {
            EnableButton();
        }
    }
}
