// Does the Unity editor's part: builds SampleScene and plays it, a frame a second.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// LoadScene calls the function registered here and makes the objects it returns the whole scene.
SceneManager.scenes["SampleScene"] = SampleScene.Build;
SceneManager.LoadScene("SampleScene");
Step("start");
Input.mousePosition = new Vector3(1460, 0);
Step("mouse at 1460 of 1920");
// SendMessage calls OnTriggerEnter2D on each of the ball's components that has one, with the cup's
// collider as its argument, in place of a physics contact.
Ball().SendMessage("OnTriggerEnter2D", Cup().GetComponent<Collider2D>());
Step("ball in the cup");
Ball().transform.position = new Vector3(0, -6);
Step("ball below the view");
Input.keysDown.Add("r");
Step("r pressed");
while (Time.timeScale != 0) SceneManager.Frame(1);
Step("time up");
Camera.main.GetComponent<Main>().m_restart.onClick.Invoke();
Step("restart clicked");

GameObject Cup() => GameObject.FindGameObjectsWithTag("cup")[0];
GameObject Ball() => SceneManager.objects.First(o => o.GetComponent<BallBehavior>() != null);

void Step(string name)
{
    // One frame runs before printing, so each line shows the scene after the step it names.
    SceneManager.Frame(1);
    Main main = Camera.main.GetComponent<Main>();
    Console.WriteLine($"{name}: {main.m_scoreText.text}, {main.m_timeText.text}, {main.m_highScoreText.text}, ball y {Ball().transform.position.y}, cup x {Cup().transform.position.x}");
}

public static class SampleScene
{
    // the prefabs, ball and platform, stay out of the scene
    public static GameObject[] Build()
    {
        Main main = new Main { m_scoreText = new Text(), m_highScoreText = new Text(), m_timeText = new Text(), m_restart = new Button(), m_platform = new GameObject("platform"), m_ball = new GameObject(null, new Rigidbody2D(), new BallBehavior()) };
        // Camera.main looks up the MainCamera tag, and Cup() and the tests look up the cup tag.
        return new[] { new GameObject("MainCamera", new Camera(), main), new GameObject("cup", new Collider2D(), new CupMove()) };
    }
}
