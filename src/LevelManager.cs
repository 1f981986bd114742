using UnityEngine;

/// <summary>
/// Shows the game-over and win screens. Other scripts reach it through GetInstance.
/// </summary>
public class LevelManager : MonoBehaviour
{
    private static LevelManager instance;

    public GameObject gameOverScreen;
    public GameObject winScreen;

    void Awake()
    {
        instance = this;
    }

    public static LevelManager GetInstance()
    {
        return instance;
    }

    public void GameOver()
    {
        gameOverScreen.SetActive(true);
    }

    public void Win()
    {
        winScreen.SetActive(true);
    }
}
