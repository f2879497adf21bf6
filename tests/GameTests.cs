/*
 * xUnit tests load SampleScene through the stub's scene manager and drive it one frame at a time,
 * then check Main's texts, the stored high score and the ball, cup and platform objects. The
 * constructor sets the time scale to 1, stores a high score of 3 and reloads the scene before each
 * test. It then runs two frames, so Start has been called and play has begun. The properties
 * search the current object list on each read, so they see objects that replace the old ones after
 * scoring or a reload.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.SceneManagement.SceneManager;

public class GameTests
{
    Main main;
    /// <summary>
    /// Single throws unless exactly one object has a BallBehavior, so each read also checks that
    /// the ball was not duplicated.
    /// </summary>
    GameObject Ball => objects.Single(o => o.GetComponent<BallBehavior>() != null);
    GameObject[] Platforms => GameObject.FindGameObjectsWithTag("platform");
    GameObject Cup => GameObject.FindGameObjectsWithTag("cup")[0];

    public GameTests()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("HighScore", 3);
        scenes["SampleScene"] = SampleScene.Build;
        LoadScene("SampleScene");
        // GameStarts expects "Time = 58" after these two one-second frames.
        Frame(1);
        Frame(1);
        main = Camera.main.GetComponent<Main>();
    }

    [Fact]
    public void GameStarts()
    {
        Assert.Equal(6, Platforms.Length);
        Assert.Equal(5, Ball.transform.position.y);
        Assert.Equal("Time = 58", main.m_timeText.text);
        Assert.Equal("High Score = 3", main.m_highScoreText.text);
    }

    [Fact]
    public void BallGoesBackToTop()
    {
        GameObject ball = Ball;
        ball.transform.position = new Vector3(0, -6);
        Frame(1);
        Assert.Equal(5, ball.transform.position.y);
        Input.keysDown.Add("r");
        Frame(1);
        Assert.NotSame(ball, Ball);
    }

    [Fact]
    public void BallInCupScoresOthersDoNot()
    {
        GameObject ball = Ball;
        GameObject[] platforms = Platforms;
        // This platform-tagged object is not in the scene list, and hitting it must leave the same
        // ball in play.
        ball.SendMessage("OnTriggerEnter2D", new GameObject("platform", new Collider2D()).GetComponent<Collider2D>());
        Assert.Same(ball, Ball);
        ball.SendMessage("OnTriggerEnter2D", Cup.GetComponent<Collider2D>());
        Frame(1);
        Assert.Equal("Score = 1", main.m_scoreText.text);
        Assert.NotSame(ball, Ball);
        Assert.Equal(6, Platforms.Length);
        // An empty intersection means that every platform seen before scoring was replaced by a
        // new one.
        Assert.Empty(platforms.Intersect(Platforms));
    }

    [Fact]
    public void CupFollowsMouseUntilTimeIsUp()
    {
        Input.mousePosition = new Vector3(1460, 0);
        Frame(1);
        Assert.Equal(0.5f, Cup.transform.position.x);
        // With a time scale of 0, the cup must ignore the new mouse position and stay at 0.5.
        Time.timeScale = 0;
        Input.mousePosition = new Vector3(460, 0);
        Frame(1);
        Assert.Equal(0.5f, Cup.transform.position.x);
    }

    [Fact]
    public void TimeUpSavesOnlyABeatenHighScore()
    {
        main.score = 2;
        // A single frame whose deltaTime is 58 seconds uses up the time still shown after the
        // constructor.
        Frame(58);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
        main.score = 4;
        // The time scale is now 0, yet this frame must still save the beaten score of 4 and show
        // it.
        Frame(1);
        Assert.Equal(4, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal("High Score = 4", main.m_highScoreText.text);
    }

    [Fact]
    public void RestartLoadsTheSceneAgain()
    {
        main.score = 1;
        main.m_restart.onClick.Invoke();
        Frame(1);
        // The restart replaced every object, so Main is fetched again from the new camera.
        main = Camera.main.GetComponent<Main>();
        Assert.Equal("Score = 0", main.m_scoreText.text);
        Assert.Equal("High Score = 3", main.m_highScoreText.text);
    }
}
