/*
 * Scrolls a texture's offset by uvAnimationRate per second, on the assigned material or else on
 * the renderer's own material.
 */
using UnityEngine;

public class scrollUv : MonoBehaviour
{
	public Vector3 uvAnimationRate = new Vector3( 1.0f, 0.0f,1.0f );
	public string  textureName = "_MainTex";
	
	Vector3 uvOffset = Vector3.zero;
	public Material mat;


	void Start()
	{
		if (mat == null)
		{
			mat = GetComponent<Renderer>().material;
		}
	}
	
	void LateUpdate()
	{
		// The Vector3 converts to a Vector2 here, so z is ignored.
		uvOffset += ( uvAnimationRate * 
		            Time.deltaTime );
		mat.SetTextureOffset( textureName, uvOffset );
	}
}
