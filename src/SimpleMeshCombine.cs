/*
 * Stores serialized settings listed in the component menu as "Simple Mesh Combine": a set of game
 * objects, one result object, a mesh name defaulting to "Combined_Meshes", and three flags. It has
 * no logic beyond that default.
 */
using UnityEngine;

[ AddComponentMenu ( "Simple Mesh Combine" ) ]
[ System.Serializable ]
public class SimpleMeshCombine : MonoBehaviour
{
	
	
	public  UnityEngine.GameObject[]  combinedGameOjects;
   	public  UnityEngine.GameObject 	  combined;
   	public  System.String  			 meshName;
   	public  System.Boolean 			 _advanced;
   	public  System.Boolean 			 _savedPrefab;
   	public  System.Boolean 			 _generateLightmapUV;
   	
   	
   	public SimpleMeshCombine()
   	{
   		this.meshName = "Combined_Meshes";
   	}
}
