/*
 * Keeps its object alive across scene loads and quits the application when that object is clicked.
 */
using UnityEngine;

[ System.Serializable ]
public class ExitButton : UnityEngine.MonoBehaviour
{
	
	public void  Awake (){
		Object.DontDestroyOnLoad ( this.transform.gameObject );
	}
	
	public void  OnMouseDown (){
		Application.Quit ();
	}
}
