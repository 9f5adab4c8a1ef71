using UnityEngine;
using UnityEngine.InputSystem;

public class NewBehaviourScript : MonoBehaviour
{
    private Vector2 move;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // move holds the last OnMove value, so full input moves one unit per second.
        transform.position += new Vector3(move.x, move.y, 0) * Time.deltaTime;
    }

    public void OnMove(InputAction.CallbackContext context)
    {

        move = context.ReadValue<Vector2>();
        Debug.Log("hybe se to");

    }
}
