/*
 * Shows the stored best run time, read from player preferences, as a minutes:seconds label on the
 * text component of this object.
 */
using TMPro;
using UnityEngine;

public class BestTimeLoader : MonoBehaviour
{
    private TextMeshProUGUI text;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<TextMeshProUGUI>();
        ShowBest();
    }

    public void ShowBest()
    {
        float bestTime = PlayerPrefs.GetFloat("best_time", 0);
        int minutes = Mathf.FloorToInt(bestTime / 60);
        // For example, 125.7 seconds gives 2 minutes and 5 seconds, shown as 02:05.
        int seconds = Mathf.FloorToInt(bestTime % 60);

        text.text = string.Format("Best time: {0:00}:{1:00}", minutes, seconds);
    }
}
