/*
 * Shows a red label counting down from 30. Each frame, the seconds since the game started are
 * subtracted from 30 and truncated toward zero: at 12.7 seconds it shows 17, and after 30 seconds
 * it goes negative.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class TimingScript : MonoBehaviour
{
    public int startTime;

    public int gameDuration;

    public virtual void Start()
    {
        startTime = 30;
    }

    public virtual void Update()
    {
        gameDuration = (int)(startTime - Time.time);
    }

    public virtual void OnGUI()
    {
        GUI.color = Color.red;
        GUI.Label(new Rect(20, 20, 140, 200), RuntimeServices.op_Addition("Time in Seconds: ", gameDuration));
    }
}
