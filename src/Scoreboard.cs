using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the run's score on its text and the best score in PlayerPrefs, and ends the run.
/// </summary>
public class Scoreboard : MonoBehaviour
{
    [SerializeField]
    private Text scoreText;

    [SerializeField]
    private Text finalScoreText;

    [SerializeField]
    private Text bestScoreText;

    /// <summary>
    /// Seconds between the game-over sound and the game-over panel.
    /// </summary>
    [SerializeField]
    private float gameOverDelay;

    private bool isGameOver;

    public static Scoreboard Instance { get; private set; }

    public int Score { get; set; }

    public int savedScore;

    private void Awake()
    {
        Instance = this;
        savedScore = PlayerPrefs.GetInt("BestScore");
        SetPoint(0);
    }

    public void SetPoint(int point)
    {
        Score = point;
        scoreText.text = Score.ToString();
    }

    /// <summary>
    /// Every uncolored point reaching the center calls this, so only the first call ends the run.
    /// </summary>
    public IEnumerator GameOver()
    {
        if (isGameOver) yield break;
        isGameOver = true;

        PointManager.Instance.DisableExceptColored();
        AudioManager.Instance.GameOver.Play();
        yield return new WaitForSeconds(gameOverDelay);
        AudioManager.Instance.GameOverShow.Play();

        if (Score > savedScore)
        {
            savedScore = Score;
            PlayerPrefs.SetInt("BestScore", savedScore);
        }
        finalScoreText.text = Score.ToString();
        bestScoreText.text = savedScore.ToString();

        PointManager.Instance.Script.ShowGameOver();
    }
}
