/*
 * Counts a 120-second level timer down each frame, stopping at zero, and shows it as minutes and
 * two-digit seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TimeScript : MonoBehaviour
{
    [HideInInspector]
    public float totalTime = 120;
    public Text timer;
    void Start()
    {

    }
    void Update()
    {
        totalTime -= Time.deltaTime;

        if (totalTime <= 0)
        {
            totalTime = 0;



        }


        UpdateLevelTimer(totalTime);
    }
    public void UpdateLevelTimer(float totalSeconds)
    {
        int minutes = Mathf.FloorToInt(totalSeconds / 60f);
        int seconds = Mathf.RoundToInt(totalSeconds % 60f);

        // Seconds are rounded, so 59.6 gives 0 minutes and 60 seconds, which becomes "1:00".
        if (seconds == 60)
        {
            seconds = 0;
            minutes += 1;
        }

        timer.text = minutes.ToString("0") + ":" + seconds.ToString("00");
    }
}
