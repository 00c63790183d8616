/*
 * Plays a short coin pop on start and then removes the object. It grows the object's scale from
 * 65×25 to 84.5×32.5 in 0.1 s, shrinks it back in 0.1 s, holds it at 65×25 for one second, and
 * then destroys it. Each step is a new TweenScale whose callWhenFinished names the next method, so
 * bling, bling2, bling3 and blingEnd run in that order.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class js_getCoin : MonoBehaviour
{
	public js_getCoin()
	{
	}

	public virtual void Start()
	{
		bling();
	}

	public virtual void Update()
	{
	}

	public virtual void bling()
	{
		// The string in callWhenFinished is called by name on eventReceiver, so renaming any bling
		// method breaks the chain.
		TweenScale tweenScale = (TweenScale)gameObject.AddComponent(typeof(TweenScale));
		tweenScale.method = UITweener.Method.Linear;
		tweenScale.style = UITweener.Style.Once;
		tweenScale.eventReceiver = gameObject;
		tweenScale.callWhenFinished = "bling2";
		tweenScale.duration = 0.1f;
		tweenScale.from = new Vector3(65f, 25f, 1f);
		tweenScale.to = new Vector3(84.5f, 32.5f, 1f);
		tweenScale.enabled = true;
	}

	public virtual void bling2()
	{
		// The finished tween is removed before the next is added, so that one TweenScale is left
		// to drive the scale.
		Destroy((TweenScale)gameObject.GetComponent(typeof(TweenScale)));
		TweenScale tweenScale = (TweenScale)gameObject.AddComponent(typeof(TweenScale));
		tweenScale.method = UITweener.Method.Linear;
		tweenScale.style = UITweener.Style.Once;
		tweenScale.eventReceiver = gameObject;
		tweenScale.callWhenFinished = "bling3";
		tweenScale.duration = 0.1f;
		tweenScale.from = new Vector3(84.5f, 32.5f, 1f);
		tweenScale.to = new Vector3(65f, 25f, 1f);
		tweenScale.enabled = true;
	}

	public virtual void bling3()
	{
		Destroy((TweenScale)gameObject.GetComponent(typeof(TweenScale)));
		TweenScale tweenScale = (TweenScale)gameObject.AddComponent(typeof(TweenScale));
		tweenScale.method = UITweener.Method.Linear;
		tweenScale.style = UITweener.Style.Once;
		tweenScale.eventReceiver = gameObject;
		tweenScale.callWhenFinished = "blingEnd";
		// From and to are equal, so this tween only waits one second before blingEnd.
		tweenScale.duration = 1;
		tweenScale.from = new Vector3(65f, 25f, 1f);
		tweenScale.to = new Vector3(65f, 25f, 1f);
		tweenScale.enabled = true;
	}

	public virtual void blingEnd()
	{
		// Tweens added elsewhere are removed along with the object.
		Destroy((TweenPosition)gameObject.GetComponent(typeof(TweenPosition)));
		Destroy((TweenColor)gameObject.GetComponent(typeof(TweenColor)));
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
