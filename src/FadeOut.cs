/*
 * Fades out this object by lowering its alpha each frame at _fadeoutSpeed per second. It checks
 * for a GUITexture first, then a GUIText, then a TextMesh, and only the first one found is faded.
 */
using UnityEngine;

[ System.Serializable ]
public class FadeOut : UnityEngine.MonoBehaviour
{
	
	public System.Double _fadeoutSpeed;
	/// <summary>
	/// Defaults the speed to 10 alpha units per second, so an alpha of 1 reaches 0 in about 0.1 s.
	/// </summary>
	public  FadeOut ()
	{
		this._fadeoutSpeed = 10;
	}
	
	/// <summary>
	/// Nothing clamps the alpha, so it keeps decreasing below zero on later frames.
	/// </summary>
	public void  Update (){
		if ( (GUITexture) this.GetComponent ( typeof(GUITexture) ) )
		{
			 // The new alpha is the current alpha minus speed times frame time, computed in double
			 // and cast back to float. At 10 per second and 0.02 s per frame, 1.0 becomes 0.8.
			 double _alpha = ((GUITexture) this.GetComponent ( typeof(GUITexture) ) ).guiTexture.color.a - this._fadeoutSpeed * Time.deltaTime;
			 Color _fadecolor = ((GUITexture) this.GetComponent ( typeof(GUITexture) ) ).guiTexture.color;
			_fadecolor.a = (float) _alpha;
			
				((GUITexture) this.GetComponent ( typeof(GUITexture) ) ).guiTexture.color = _fadecolor ;
		}
		else {
			if ( (GUIText) this.GetComponent ( typeof(GUIText) ) )
			{
				 // For GUIText the alpha lives on its material's colour rather than on a colour of
				 // the component itself.
				 double _alpha = ((GUIText) this.GetComponent ( typeof(GUIText) ) ).guiText.material.color.a - this._fadeoutSpeed * Time.deltaTime;
				 Color _fadecolor = ((GUIText) this.GetComponent ( typeof(GUIText) ) ).guiText.material.color;
				_fadecolor.a = (float) _alpha;
				
					((GUIText) this.GetComponent ( typeof(GUIText) ) ).guiText.material.color = _fadecolor ;
			}
			else {
				if ( (TextMesh) this.GetComponent ( typeof(TextMesh) ) )
				{
					 // For a TextMesh the alpha is changed on the renderer's material colour.
					 double _alpha = ((TextMesh) this.GetComponent ( typeof(TextMesh) ) ).renderer.material.color.a - this._fadeoutSpeed * Time.deltaTime;
					 Color _fadecolor = ((TextMesh) this.GetComponent ( typeof(TextMesh) ) ).renderer.material.color;
					_fadecolor.a = (float) _alpha;
					
						((TextMesh) this.GetComponent ( typeof(TextMesh) ) ).renderer.material.color = _fadecolor ;
				}
			}
		}
	}
}
