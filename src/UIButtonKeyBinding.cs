using UnityEngine;

/// <summary>
/// Attaching this script to a button will make it clickable via the specified key on the keyboard.
/// </summary>

[AddComponentMenu("Game/UI/Button Key Binding")]
public class UIButtonKeyBinding : MonoBehaviour
{
    public KeyCode keyCode;

	/// <summary>
	/// Replays a key press as NGUI press and click messages, except while a text input has focus.
	/// </summary>
	void Update ()
	{
		if (!UICamera.inputHasFocus)
		{
            if (keyCode == KeyCode.None) return;

            if (Input.GetKeyDown(keyCode))
            {
                SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            }

            // On release both OnPress(false) and OnClick are sent, so the button acts as if it had
            // been tapped.
            if (Input.GetKeyUp(keyCode))
            {
			    SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			    SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
		}
	}
}
