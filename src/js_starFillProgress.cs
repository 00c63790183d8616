/*
 * Animates a UISlider from its current fill to full: after startFill, each frame adds 0.03, so
 * filling from zero takes 34 frames; reset empties it and stops the animation.
 */
using System;
using UnityEngine;
[Serializable]
public class js_starFillProgress : MonoBehaviour
{
	private float fillValue;
	private bool isFill;

	public js_starFillProgress()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (!(fillValue>=1.0))
		{
			if (isFill)
			{
				fillValue += 0.03f;
				((UISlider)GetComponent(typeof(UISlider))).sliderValue = fillValue;
			}
		}
	}

	public virtual void startFill()
	{
		isFill = true;
	}

	public virtual void reset()
	{
		((UISlider)GetComponent(typeof(UISlider))).sliderValue = 0f;
		fillValue = 0;
		isFill = false;
	}
}
