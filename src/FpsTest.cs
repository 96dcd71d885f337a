/*
 * Shows frames per second on screen, recomputed once every updateinterval seconds of real time
 * since startup.
 */
using UnityEngine;

public class FpsTest : MonoBehaviour
{
    private float lastInterval;
    private int frames;
    private float fps;
    public float updateinterval = 0.5f;

    private void OnGUI()
    {
        GUILayout.Label(this.fps.ToString("f2"));
    }

    private void Start()
    {
        this.lastInterval = Time.realtimeSinceStartup;
        this.frames = 0;
    }

    private void Update()
    {
        this.frames++;
        float realtimeSinceStartup = Time.realtimeSinceStartup;
        if (realtimeSinceStartup > (this.lastInterval + this.updateinterval))
        {
            // Averages over the whole window; for example, 30 frames in 0.5 s gives 60.00.
            this.fps = this.frames / (realtimeSinceStartup - this.lastInterval);
            this.frames = 0;
            this.lastInterval = realtimeSinceStartup;
        }
    }
}
