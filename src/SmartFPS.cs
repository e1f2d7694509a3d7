/*
 * Shows an on-screen frame-rate counter that the backquote key toggles. Update samples the rate
 * every tenth frame and colours it by speed, and OnGUI draws the last sample in the top-left
 * corner.
 */
using UnityEngine;

public class SmartFPS : MonoBehaviour
{
    float frameRate;

    public GUIStyle style;

    private int shownFps;

    private int refresh;

    private bool isenabled = true;

    private void Start()
    {
        style.fontSize = 20;
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.BackQuote))
        {
            if (isenabled)
            {
                isenabled = false;
            }
            else
            {
                isenabled = true;
            }
        }

        if (isenabled)
        {
            // Adding 10 until the total reaches 100 takes a new sample every tenth enabled frame.
            refresh += 10;
            if (refresh >= 100)
            {
                // Skipped while paused, since delta time is then zero and the division would not
                // give a rate.
                if (Time.timeScale != 0)
                {
                    // Dividing the time scale by the scaled delta gives real frames per second;
                    // scale 1 and delta 0.02 gives 50, shown green.
                    frameRate = Time.timeScale/Time.deltaTime;
                    shownFps = Mathf.CeilToInt(frameRate);

                    if (frameRate > 0 && frameRate < 30)
                    {
                        style.normal.textColor = Color.red;
                    }
                    else if (frameRate >= 30 && frameRate < 40)
                    {
                        style.normal.textColor = Color.yellow;
                    }
                    else if (frameRate >= 40)
                    {
                        style.normal.textColor = Color.green;
                    }
                    else
                    {
                        // Reached only when the rate is zero or negative.
                        style.normal.textColor = Color.blue;
                    }
                }
                refresh = 0;
            }
        }
    }

    private void OnGUI()
    {
        if (isenabled)
        {
            GUI.Label(new Rect(0.0f, 0.0f, 100.0f, 20.0f), shownFps.ToString(), style);
        }
    }
}
