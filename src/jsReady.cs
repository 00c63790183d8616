/*
 * Plays the start-of-game animation and counts game starts by mode. startAni starts a sprite clip
 * whose completion calls endMotion, which tells GameManager to begin play. Separately, it adds a
 * TweenPosition that does not move the object and serves as a 1.1-second timer; when the timer
 * finishes, readyEnd removes it and plays a sound.
 */
using UnityEngine;
[System.Serializable]
/// <summary>
/// Js_ ready.
/// </summary>
public class jsReady : MonoBehaviour {
	
		public tk2dAnimatedSprite startImg ;

		public GameObject manager;
		// Use this for initialization
		void Start () {
			
			manager		= GameObject.Find("GameManager");
		}
		
		// Update is called once per frame
		  public  void Update () {
	
		}
		
		/// <summary>
		/// Starts the animation.
		/// </summary>
		public void startAni()
		{
			jsAudioManager.playEff( 14 ) ;
			
			startImg.Play ( "startMotion" ) ;
			// Assigning with = replaces any earlier delegate, so repeated calls do not stack
			// endMotion callbacks.
			startImg.animationCompleteDelegate = ( sprite, clipId ) => endMotion() ;
			
			
			TweenPosition tweenPos = (TweenPosition)gameObject.AddComponent(typeof(TweenPosition));
			tweenPos.method = UITweener.Method.Linear;
			tweenPos.style = UITweener.Style.Once;
			tweenPos.eventReceiver = gameObject;
			
			// from and to are the same position, so the tween only waits out its duration and
			// fires its finish callback.
			tweenPos.from = new Vector3(transform.localPosition.x,transform.localPosition.y,transform.localPosition.z);
			tweenPos.to = new Vector3(transform.localPosition.x,transform.localPosition.y,transform.localPosition.z);
			
			// The method named here is called on eventReceiver, this gameObject, when the tween
			// ends.
			tweenPos.callWhenFinished = "readyEnd";
			tweenPos.duration = 1.1f ;
			tweenPos.enabled = true;
			
			// Each call adds one to the counter for puzzle or arcade mode. Any other mode is not
			// counted.
			if( jsGameManager.selectedMode == "puzzle" )
			jsGameManager.nStartGameTime ++ ;
			else if( jsGameManager.selectedMode == "arcade" )
			jsGameManager.nStartAcadeGameTime ++ ;
		}
		
		/// <summary>
		/// Readies the end.
		/// </summary>
		public void readyEnd()
		{
			// Removing the tween lets the next startAni add a fresh one without leaving stale
			// components behind.
			Destroy((TweenPosition)gameObject.GetComponent(typeof(TweenPosition)));
			jsAudioManager.playEff( 17 ) ;
		}

		/// <summary>
		/// Ends the motion.
		/// </summary>
		public void endMotion()
		{
			manager.SendMessage("gamePlay", null, SendMessageOptions.DontRequireReceiver);
		}
}
