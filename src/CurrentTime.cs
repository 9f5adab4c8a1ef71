using TMPro;
using UnityEngine;

public class CurrentTime : MonoBehaviour
{
    public TextMeshProUGUI text;
    private bool stopped = false;

    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!stopped)
        {
            // Time since the scene loaded, so a reload restarts the clock; e.g. 75 s shows 01:15.
            float currentTime = Time.timeSinceLevelLoad;
            int minutes = Mathf.FloorToInt(currentTime / 60);
            int seconds = Mathf.FloorToInt(currentTime % 60);

            text.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }

    public void Stop()
    {
        stopped = true;
    }
}
