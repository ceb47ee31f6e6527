using UnityEngine;

[System.Serializable]

public class LoadLevel : MonoBehaviour
{ 

	public int _level=1;
	
	//public method Start() executes when execution begins
	public virtual void Start()
	{
		// Loads by build index, so _level must match a scene in the build list.
		Application.LoadLevel(_level);
	}
}
