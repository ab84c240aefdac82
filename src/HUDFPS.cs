/*
 * Shows a smoothed frame rate on the GUIText of the same object by averaging the per-frame rate
 * over each updateInterval.
 */
using UnityEngine;

public class HUDFPS : MonoBehaviour
{
    //Attach this to any object to make a frames/second indicator.
    //It calculates frames/second over each updateInterval,
    //so the display does not keep changing wildly.
    //Instructions: Just make sure the text object is at the upper-left corner of the screen.

    //You can also fine tune the display on the fly in the inspector.
    public float updateInterval;

    void Start()
    {
        timeleft = updateInterval;
    }

    void Update()
    {
        // Each frame adds timeScale divided by deltaTime: at timeScale 1 with 0.02 s frames it
        // adds 50, and dividing the sum by the frame count gives the mean rate.
        accum += Time.timeScale/Time.deltaTime;
        ++frames;
        timeleft -= Time.deltaTime;

        //Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            GetComponent<GUIText>().text = "" + (accum/frames).ToString("f2");

            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }

    private float accum;
    private int frames;
    private float timeleft;
}
