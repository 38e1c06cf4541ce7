using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Measures frames over each frequency-second window using real time, so time scale does not affect
/// the figure.
/// </summary>
public class FPSCounter : MonoBehaviour
{

    //simple num field to show the FPS count
    public Text fps;

    //int to record the frames per second
    public int FramesPerSec { get; protected set; }

    //we don't need a very high refresh rate
    public float frequency = 0.5f;

    private void Awake()
    {
        Application.targetFrameRate = 60;
    }
    void Start()
    {
        StartCoroutine(FPS());
    }

    private IEnumerator FPS()
    {
        //to make it run continously
        for (; ; )
        {
            //gets the Count
            int lastFrameCount = Time.frameCount;

            //gets the time
            float lastTime = Time.realtimeSinceStartup;

            yield return new WaitForSecondsRealtime(frequency);

            //sets the timeSpan
            float timeSpan = Time.realtimeSinceStartup - lastTime;

            //gets the count for the timeSpan
            int frameCount = Time.frameCount - lastFrameCount;

            //rounds it off and put it to FPS
            FramesPerSec = Mathf.RoundToInt(frameCount / timeSpan);

            //prints it to the Canvas Text
            fps.text = FramesPerSec.ToString() + " fps";
        }
    }
}
