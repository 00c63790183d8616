/*
 * Steps an NGUI sprite through a list of sprite names at frameRate frames per second. It can play
 * forward once, forward in a loop, or back and forth.
 */
using UnityEngine;

public class SpriteAnimation : MonoBehaviour 
{	
	[SerializeField]
	private string[] spriteName;
	[SerializeField]
	private float frameRate = 20;
	[SerializeField]
	private bool isPingpong = false;
	[SerializeField]
	private bool isLoop = false;
	
	private float nextTime;
	private bool increase = true;
	
	private UISprite sprite;
	private int frame;
	
	
	private void Awake () {
		sprite = gameObject.GetComponent<UISprite>();
		nextTime = Time.time;
		
		if(spriteName.Length > 0)
		{
			frame = 0;
			sprite.spriteName = spriteName[frame];
		}
	}
	
	
	private void Update () {
		// Stops a one-way run after the last name, and stops a ping-pong run once it has gone back
		// below 0.
		if((frame >= spriteName.Length && !isPingpong) || (frame < 0 && !increase))return;
		
		if(Time.time > nextTime)
		{
			// At 20 frames per second, the next change comes 0.05 s later.
			nextTime = Time.time + 1/frameRate;
			sprite.spriteName = spriteName[frame];
				
			if(isPingpong)
			{
				
				if(increase)
				{
					frame++;
				}
				else
				{
					frame--;
				}
				
				// Ping-pong turns at the end without repeating the last frame. With four names and
				// isLoop set, the order is 0,1,2,3,2,1,0,1 and so on. Without isLoop, it stops
				// after showing 0 again.
				if(frame >= spriteName.Length)
				{
					increase = false;
					frame = spriteName.Length-2;
				}
				
				if(isLoop && frame <= 0)
				{
					increase = true;
					frame = 0;
				}
			}
			else
			{
				frame ++;
				
				if(isLoop && frame >= spriteName.Length)
				{
					frame = 0;
				}
			}
		}
	}
}
