using UnityEngine;

public class CupMove : MonoBehaviour
{
    public float m_moveSpeed = 1.0f;
    /// <summary>
    /// Screen pixels per world unit: with 1000, a mouse 500 px right of centre puts the cup at x =
    /// 0.5.
    /// </summary>
    public float m_mouseMultiplier = 1000;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        moveCup();
    }

    // moves the cup to follow the mouse
    private void moveCup()
    {
        float mousePosition = Input.mousePosition.x; // get mouse position
        // Main sets timeScale to 0 when the time runs out.
        if (Time.timeScale != 0) // stop moving if the game is frozen
        {
            // move by using mouse position relative to the screen centre
            this.transform.position = new Vector3((mousePosition - Screen.width / 2) / m_mouseMultiplier, this.transform.position.y, this.transform.position.z);
        }
    }
}
