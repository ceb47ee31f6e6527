using UnityEngine;

[System.Serializable]

public class LoadURL : MonoBehaviour
{ 

	public string URLLink="http://activeden.net/category/unity-3d";
	
	//public method Start() executes when execution begins
	public virtual void Start()
	{
		// Opens the link as soon as this component starts.
		Application.OpenURL(URLLink);
	}
}
