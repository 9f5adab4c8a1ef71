using UnityEngine;

public class CursorGone : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Hidden for play; CookieJar shows it again when the game ends.
        Cursor.visible = false;
    }
}
