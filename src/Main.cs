using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Main : MonoBehaviour
{
    public int score;
    public Text m_scoreText;
    public Text m_highScoreText;
    public Text m_timeText;
    public int m_numPlatforms = 5;
    public GameObject m_platform;
    public GameObject m_ball;
    public float m_maxTime = 60;
    private float timeCount;
    public Button m_restart;

    // Start is called before the first frame update
    void Start()
    {
        CreatePlatforms();
        // timeScale is global and survives a scene reload, so a restart after time ran out would
        // stay frozen without this.
        Time.timeScale = 1;
        timeCount = m_maxTime;
        m_restart.onClick.AddListener(RestartGame);
        GameObject realBall = Instantiate(m_ball);
        realBall.GetComponent<BallBehavior>().m_cam = this.gameObject;
        m_highScoreText.text = "High Score = " + PlayerPrefs.GetInt("HighScore");
        
    }

    // Update is called once per frame
    void Update()
    {
        m_scoreText.text = "Score = " + score; // update score
        timeCount -= Time.deltaTime; // count down timer
        // Keeps two decimals for display, e.g. 59.98333 becomes 59.98.
        timeCount = Mathf.Round(timeCount * 100.0f) / 100.0f; // rounds the time
        m_timeText.text = "Time = " + timeCount; // update time

        // if the timer is up check to see if you beat the high score and then stop the game
        if (timeCount <= 0)
        {
            // Also zeroes deltaTime, so the timer stays put and this block reruns each frame,
            // writing only a beaten high score.
            Time.timeScale = 0;
            if (score > PlayerPrefs.GetInt("HighScore"))
            {
                m_highScoreText.text = "High Score = " + score;
                PlayerPrefs.SetInt("HighScore", score);
            }
        }
    }

    // creates the platforms for the ball to bounce on, two per row, from the top row downwards
    public void CreatePlatforms()
    {
        // Rows run from m_numPlatforms down to 3: with 5 that is 3 rows and 6 platforms; 2 or less
        // makes none and skips the division below.
        for (int i = m_numPlatforms; i > 2; i--) // set m_numPlatforms in the Unity editor to change
        {
            for (int j = 0; j < 2; j++)
            {
                // creates the platform at a random x, with a random tilt and size
                float xCoordinate = Random.Range(-Camera.main.orthographicSize * Camera.main.aspect, Camera.main.orthographicSize * Camera.main.aspect);
                // With m_numPlatforms 5 and a camera size of 5, rows sit at y = 6.5, 4 and 1.5.
                float yCoordinate = (i * Camera.main.orthographicSize * 2 / (m_numPlatforms - 1)) - Camera.main.orthographicSize * 1.2f;
                GameObject realPlatform = Instantiate(m_platform, new Vector3(xCoordinate, yCoordinate, 0), new Quaternion(0, 0, 0, 0));
                // Integer overload: the tilt is a whole number from -80 to 79 degrees.
                realPlatform.transform.Rotate(0, 0, Random.Range(-80, 80));
                realPlatform.transform.localScale = new Vector3(Random.Range(0.1f, 0.3f), Random.Range(0.1f, 0.3f), 1);
            }
        }
    }

    // destroys all platforms with the tag platform
    public void DestroyPlatforms()
    {
        GameObject[] platforms = GameObject.FindGameObjectsWithTag("platform");
        foreach (GameObject platform in platforms)
        {
            Destroy(platform);
        }
    }

    // reloads the scene; the high score is kept in PlayerPrefs
    public void RestartGame()
    {
        print("restart pressed");
        SceneManager.LoadScene("SampleScene");
    }
}
