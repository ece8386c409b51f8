/*
 * Caps the frame rate, then writes an average frame rate to the attached GUIText every
 * updateFpsInterval seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class ShowFPS : MonoBehaviour
{
    public float updateFpsInterval;
    private float accum;
    private int frames;
    private float timeLeft;

    public ShowFPS()
    {
        updateFpsInterval = 0.5f;
    }

    public virtual void Awake()
    {
        Application.targetFrameRate = 12;
    }

    public virtual void Start()
    {
        timeLeft = updateFpsInterval;
    }

    public virtual void Update()
    {
        timeLeft -= Time.deltaTime;
        // Adds this frame's rate, corrected for timeScale; deltaTime 0.1 at timeScale 1 adds 10.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
        if (timeLeft <= 0)
        {
            // Mean of the per-frame rates since the last refresh, to two decimals.
            gameObject.guiText.text = "FPS " + (accum / frames).ToString("f2");
            timeLeft = updateFpsInterval;
            accum = 0f;
            frames = 0;
        }
    }

    public virtual void Main()
    {
    }
}
