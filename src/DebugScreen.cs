/*
 * Measures frames per second by counting Update calls over windows of at least one second, and
 * colours a 40-point GUI label green, yellow or red according to the static chaZhi value. Start
 * builds the style before its first setState call, because setState writes into gs. Each Update
 * then refreshes the frame count and re-picks the colour band. DrawFps writes mLastFps and chaZhi
 * with that style.
 */
using System;
using UnityEngine;
using System.Reflection;


[Obfuscation(Exclude = true)]
public class DebugScreen : MonoBehaviour
{
    /// <summary>
    /// Static, so any code can set it. Below 100 selects state 0, 100 to 199 selects state 1, and
    /// 200 or more selects state 2; for example, 150 gives yellow.
    /// </summary>
    public static int chaZhi = 0;
    GUIStyle gs;

    /// <summary>
    /// Starts at -1 so that Start's setState(0) counts as a change and applies the green colour.
    /// </summary>
    int state = -1;

    long mFrameCount;
    long mLastFrameTime;
    static long mLastFps;

    void Start()
    {

        gs = new GUIStyle();
        gs.fontSize = 40;


        setState(0);
    }

    void Update()
    {
        UpdateTick();

        if (chaZhi < 100)
        {
            setState(0);
        }
        else if (chaZhi < 200)
        {
            setState(1);
        }
        else
        {
            setState(2);
        }
    }

    void OnGUI()
    {
    }

    void DrawFps()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            GUI.Label(new Rect(50, 32, 64, 50), "fps: " + mLastFps + "\n毫秒：" + chaZhi, gs); 

        }
        else
        {
            GUI.Label(new Rect(50, 32, 64, 50), "fps: " + mLastFps + "\n毫秒：" + chaZhi, gs); 
        }
    }

    void setState(int newState)
    {
        // The style is only rewritten when the band changes, not on every frame.
        if (newState != state)
        {
            state = newState;

            switch (state)
            {
                case 0:
                    gs.normal.textColor = new Color(0, 1, 0);
                    break;
                case 1:
                    gs.normal.textColor = new Color(1, 1, 0);
                    break;
                case 2:
                    gs.normal.textColor = new Color(1, 0, 0);
                    break;
            }
        }
    }

    void UpdateTick()
    {
        mFrameCount++;
        long now = TickToMilliSec(DateTime.Now.Ticks);

        // The first call seeds the window start, so that frame counts toward the first window.
        if (mLastFrameTime == 0)
        {
            mLastFrameTime = TickToMilliSec(DateTime.Now.Ticks);
        }

        if (now - mLastFrameTime >= 1000)
        {
            // Frames divided by elapsed seconds, truncated: 62 frames over 1034 ms gives 62 /
            // 1.034 ≈ 59.96, stored as 59.
            long fps = (long)(mFrameCount * 1.0f / ((now - mLastFrameTime) / 1000.0f));
            mLastFps = fps;
            mFrameCount = 0;
            mLastFrameTime = now;
        }
    }

    public static long TickToMilliSec(long tick)
    {
        // DateTime ticks are 100 ns each, so 10,000 ticks make one millisecond.
        return tick / 10000;
    }
}
