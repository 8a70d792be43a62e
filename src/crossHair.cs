/*
 * Centres the crosshair texture once in Start from the screen and texture sizes, then draws it at
 * that fixed rect on each GUI pass.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class crossHair : MonoBehaviour
{
	public Texture2D crosshairTexture;

	public Rect position;

	public crossHair()
	{
	}

	public virtual void Start()
	{
		position = new Rect((Screen.width - crosshairTexture.width) / 2, (Screen.height - crosshairTexture.height) / 2, crosshairTexture.width, crosshairTexture.height);
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(position, crosshairTexture);
	}

	public virtual void Main()
	{
	}
}
