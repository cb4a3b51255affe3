/*
 * Counts a float down from ten seconds each frame while it runs and logs the remaining time;
 * startTimer resets it and stopTimer pauses it.
 */
using UnityEngine;

public class CustomTimerScript : MonoBehaviour
{
    public bool isRunning;
    public float time;
    private float MAX_TIME = 10.0f;
	void Start ()
	{
	
	}

    public void startTimer()
    {
        time = MAX_TIME;
        isRunning = true;
        // Time scale is forced to 1 so that Time.deltaTime advances; at 0 the countdown would
        // freeze.
        Time.timeScale = 1.0f;
    }

    public void stopTimer()
    {
        isRunning = false;
    }

	// Update is called once per frame
	void Update ()
	{
        if (isRunning)
        {
            time -= Time.deltaTime;
            print("Time : " + time);
        }
     
        
	}
}
