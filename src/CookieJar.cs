/*
 * Tracks a jar's cookie count, which drains while ghosts steal from it, and swaps the sprite when
 * fewer than five remain. When the count reaches zero it saves the run time if it beats the stored
 * best and fires the end event once.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class CookieJar : MonoBehaviour
{

    public float numberOfCookies = 0;
    private bool allCookiesStolen = false; //for victory screen

    public UnityEvent onEnd;

    public Sprite normalSprite;
    public Sprite lowCookieSprite;

    private SpriteRenderer sr;

    public void StealCookies()
    {
        if (allCookiesStolen) return;

        // Each call removes one frame's worth of time, so every ghost at the jar drains about one
        // cookie per second.
        numberOfCookies -= Time.deltaTime;
        if (numberOfCookies <= 0)
        {
            allCookiesStolen = true;
            Debug.Log("all cookies stolen");
            Debug.Log(Time.timeSinceLevelLoad);

            float previousMaxTime = PlayerPrefs.GetFloat("best_time");
            float currentRunTime = Time.timeSinceLevelLoad;
            // A longer run counts as better, so the stored best only grows.
            if (previousMaxTime < currentRunTime)
            {
                PlayerPrefs.SetFloat("best_time", currentRunTime);
            }
            Cursor.visible = true;

            onEnd.Invoke();
        }
    }

    public void ReloadLevel()
    {
        var scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
    }

    private void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
    }
    private void Update()
    {
        if (numberOfCookies < 5)
        {
            sr.sprite = lowCookieSprite;
        }
        else
        {
            sr.sprite = normalSprite;
        }
    }
}
