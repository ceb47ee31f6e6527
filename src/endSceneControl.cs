/*
 * Hides both texts, then a coroutine shows the death text after three seconds and the continue
 * text three seconds later.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class endSceneControl : MonoBehaviour
{
	public GUIText died;
	public GUIText continueGUI;



	public virtual IEnumerator Start()
	{
		continueGUI.active = false;
		died.active = false;
		yield return new WaitForSeconds(3);
		died.active = true;
		yield return new WaitForSeconds(3);
		continueGUI.active = true;
	}
}
