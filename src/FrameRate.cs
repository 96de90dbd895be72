/*
 * Disables vSync so Application.targetFrameRate takes effect, then reapplies target whenever
 * something else changes the frame rate.
 */
using UnityEngine;

public class FrameRate : MonoBehaviour 
{
    public int target = 120;

	void Awake()
	{
		QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = target;
	}

	// Update is called once per frame
	void Update () 
    {
        if (Application.targetFrameRate != target )
        {
			Application.targetFrameRate =target;
        }
	}
}
