using System;
using UnityEngine;



public class FPS : MonoBehaviour
{
	const float updateInterval = 0.5f;

	float _accum;   // FPS accumulated over the interval
	float _frames;  // Frames drawn over the interval
	float _timeleft; // Left time for current interval
	string _text=String.Empty;        // FPS formatted as a string
	GUIStyle _textStyle;

	void Start()
	{
		_timeleft = updateInterval;
	}
	
	void Update()
	{
		_timeleft -= Time.deltaTime;
		// Each frame adds its own rate scaled by timeScale, so the shown value is a mean of
		// per-frame rates. Frames of 0.02s and 0.04s give (50+25)/2 = 37.5, and timeScale 0 shows
		// 0.
		_accum += Time.timeScale / Time.deltaTime;
		++_frames;
		
		// Interval ended - update GUI text and start new interval
		if (_timeleft <= 0.0)
		{
			// display two fractional digits (f2 format)
			_text = "FPS: " + (_accum/_frames).ToString("f2");
			_timeleft = updateInterval;
			_accum = 0.0f;
			_frames = 0.0f;
		}
	}
	
	void OnGUI()
	{
		if (_textStyle == null)
		{
			_textStyle = new GUIStyle(GUI.skin.label);
			_textStyle.normal.textColor = Color.gray;
		}

		// Fixed 128x18 pixel label at the top-left corner.
		GUI.Label(new Rect(6,6,128,18), _text, _textStyle);
	}
}
