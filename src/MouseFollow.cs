using UnityEngine;

public class MouseFollow : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Hidden because this object stands in for the pointer; needs a camera tagged MainCamera.
        Cursor.visible = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Ziskani pozice mysi v herni scene
        Vector2 mouseWorldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // Nastaveni pozice objektu na osy X a Y, z-osa zustava, aby se pripadne neztratilo
        transform.position = new Vector3(mouseWorldPosition.x, mouseWorldPosition.y, transform.position.z);
    }
}
