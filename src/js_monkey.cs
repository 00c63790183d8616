/*
 * No work is done; every Unity callback here has an empty body.
 */
using System;
using UnityEngine;

[Serializable]
public class js_monkey : MonoBehaviour
{
	public js_monkey()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
