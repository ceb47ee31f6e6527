/*
 * Clicking this object's collider loads the scene named levelname.
 */
using UnityEngine;

[System.Serializable]

public class loadMenu : MonoBehaviour 
{
	public string levelname;
	
	public virtual void  OnMouseDown () 
	{
	
		Application.LoadLevel(levelname);
		
	}
}
