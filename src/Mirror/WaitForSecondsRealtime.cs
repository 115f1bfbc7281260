/*
 * A coroutine wait measured against real time since startup, so it keeps counting while
 * Time.timeScale is 0.
 */
using UnityEngine;

namespace Mirror {
public class WaitForSecondsRealtime : CustomYieldInstruction
{
    private float waitTime;

    public WaitForSecondsRealtime(float time)
    {
        waitTime = Time.realtimeSinceStartup + time;
    }

    public override bool keepWaiting
    {
        get {
            float remainTime = waitTime - Time.realtimeSinceStartup;
            return remainTime > 0;
        }
    }
}
}
