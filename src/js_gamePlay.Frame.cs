using UnityEngine;

public partial class js_gamePlay
{
	/// <summary>
	/// The frame loop: the timers, the flight of a fired bubble and the aim.
	/// </summary>
	public virtual void Update()
	{
		if(comboTime > 0) comboTime -= Time.deltaTime;
		
		// The pop queue and the game-over blind run on their own delays, one step each time.
		if(bubbleRemoveDelayTime > 0) {
			bubbleRemoveDelayTime -= Time.deltaTime;
			if(bubbleRemoveDelayTime <= 0) removeCurrectBubble();
		}
		if(gameOverBubbleBlindTime > 0) {
			gameOverBubbleBlindTime -= Time.deltaTime;
			if(gameOverBubbleBlindTime <= 0) blindBubble();
		}
		if(gameStage != GAME.PLAY) return;
		
		// Arcade: the board steps down a row every arcadeBubbleDownTime seconds of play.
		if(jsGameManager.selectedMode == "arcade" && isStart) {
			bubbleDownTime -= Time.deltaTime;
			if(bubbleDownTime <= 0) {
				bubbleDownTime = arcadeBubbleDownTime;
				arcadeBubbleDown();
			}
		}
		flight();
		aim();
	}
	
	/// <summary>
	/// A touch above the launch point aims from (295, 150), the guide's first dot; the release
	/// fires. The angle is in degrees in rot_ori, 0 straight up and positive to the left.
	/// </summary>
	void aim() {
		if(!isStart || isShot || isTutorial || s == null) return;
		
		float x = Input.mousePosition.x / Screen.width * (640 * jsGameManager.size) - half;
		float y = Input.mousePosition.y / Screen.height * jsGameManager.h - jsGameManager.admobHeight / 2;
		if(Input.GetMouseButtonDown(0) && y > 150) isButtonDown = true;
		if(!isButtonDown) return;
		
		// Kept within 80 degrees of straight up, so every shot climbs.
		rot_ori = Mathf.Clamp(angleTo(x, y), -80, 80);
		arrow.transform.eulerAngles = new Vector3(0, 0, rot_ori);
		guidePanel.SendMessage("setAngle", rot_ori * Mathf.Deg2Rad, SendMessageOptions.DontRequireReceiver);
		
		if(Input.GetMouseButtonUp(0)) shot();
	}
	
	/// <summary>
	/// The angle from the launch point to (x, y), in degrees.
	/// </summary>
	float angleTo(float x, float y) {
		return Mathf.Atan2(-(x - 295), y - 150) * Mathf.Rad2Deg;
	}
	
	/// <summary>
	/// Fires the loaded bubble s along rot_ori. The tutorial's scripted shots go to the point it
	/// shows.
	/// </summary>
	public virtual void shot() {
		if(isTutorial) {
			Vector3 p = tutorialPanel.GetComponent<js_tutorial>().point.transform.localPosition;
			rot_ori = angleTo(p.x, p.y);
		}
		isStart = false;
		isButtonDown = false;
		jsAudioManager.playEff(15);
		
		js_BubbleShot.AnimalNum = bubbleNum;
		s.transform.eulerAngles = new Vector3(0, 0, rot_ori);
		s.GetComponent<js_BubbleShot>().shot = true;
		totalShotScore++;
		shotCount++;
	}
	
	/// <summary>
	/// The fired bubble bounces off the side walls and stops on the top wall line or on a board
	/// bubble that still has its collider; the thunder takes the kind it hits.
	/// </summary>
	void flight() {
		if(s == null || !s.GetComponent<js_BubbleShot>().shot) return;
		
		Vector3 pos = s.transform.localPosition;
		float angle = s.transform.eulerAngles.z;
		if((pos.x < R && angle > 0) || (pos.x > 640 - R && angle < 0)) s.transform.eulerAngles = new Vector3(0, 0, -angle);
		
		bool hit = pos.y >= wall.transform.localPosition.y - 10 - R;
		if(!hit) foreach(Transform child in gameObject.GetComponentsInChildren(typeof(Transform))) {
			if(child.gameObject.tag != "BUBBLE") continue;
			js_Bubble bubble = child.GetComponent<js_Bubble>();
			Vector3 d = child.localPosition - pos;
			if(bubble.hasCollider && d.x * d.x + d.y * d.y < (R * 1.8f) * (R * 1.8f)) {
				hit = true;
				if(bubbleNum == 12) thunderCollNum(bubble.getAnimalNum());
				break;
			}
		}
		if(hit) addShotBubble(new Vector2(pos.x, pos.y));
	}
	
	/// <summary>
	/// Shows the next kind on the loading bubble and puts the bubble to shoot, s, at the launch
	/// point; a fired s is replaced by a new one.
	/// </summary>
	public virtual void preview2SetImg(int num) {
		((UISprite)s_preview2.GetComponent(typeof(UISprite))).spriteName = "bubble_" + num;
		
		if(s == null || s.GetComponent<js_BubbleShot>().shot) {
			s = Instantiate(Resources.Load("Prefabs/pfBubbleShot")) as GameObject;
			s.transform.parent = transform;
			s.transform.localScale = new Vector3(330, 330, 330);
			s.transform.localPosition = new Vector3(295, 150, -1);
			s.gameObject.name = "shotBubble";
		}
		s.SendMessage("changeImg", num, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// The arcade pull-down has ended: shooting is allowed again.
	/// </summary>
	public virtual void repositionEnd() {
		Destroy(arrow.GetComponent<TweenPosition>());
		isShot = false;
	}
}
