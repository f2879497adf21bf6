using UnityEngine;

public class BallBehavior : MonoBehaviour
{
    public GameObject m_cam;

    // Start is called before the first frame update
    void Start()
    {
        // randomly position the ball
        this.transform.position = new Vector3(Random.Range(-Camera.main.orthographicSize * Camera.main.aspect, Camera.main.orthographicSize * Camera.main.aspect), Camera.main.orthographicSize);
    }

    // Update is called once per frame
    void Update()
    {
        // move ball back to starting point if it goes out of camera view
        if (this.transform.position.y < - Camera.main.orthographicSize)
        {
            // Clear the fall speed so the respawned ball drops from rest instead of keeping its
            // old speed.
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            this.transform.position = new Vector3(Random.Range(-Camera.main.orthographicSize * Camera.main.aspect, Camera.main.orthographicSize * Camera.main.aspect), Camera.main.orthographicSize);
        }

        // reset ball to starting position with "r"
        if (Input.GetKeyDown("r"))
        {
            // The copy keeps the serialized m_cam link, and its own Start picks a fresh random
            // spawn point.
            Instantiate(gameObject);
            Destroy(gameObject);
        }
    }

    // reset to starting position, create new platforms
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "cup")
        {
            Instantiate(gameObject);
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so the lines below still run on this
            // ball.
            m_cam.GetComponent<Main>().score++;
            // Destroy before create: the tag search runs first, so the new platforms are not
            // caught by it.
            m_cam.GetComponent<Main>().DestroyPlatforms();
            m_cam.GetComponent<Main>().CreatePlatforms();
        }
    }
}
