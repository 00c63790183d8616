using UnityEngine;

/// <summary>
/// This is a rather simple script that lets you toggle the object's activity.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	/// <summary>
	/// Sets the target to the configured state on each click rather than toggling it.
	/// </summary>
	void OnClick ()
	{
		if (target != null) NGUITools.SetActive(target, state);
	}
}
