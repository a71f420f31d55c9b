/*
 * Dims a material's _EmisColor from white by 0.1 per channel every ten seconds, stopping once red
 * falls to 0.2.
 */
using UnityEngine;

public class matColor : MonoBehaviour {

	public Material mat;
	[SerializeField]private float tym;
	private bool stop;
    /// <summary>
    /// Start replaces these values with 1, because Color channels run from 0 to 1.
    /// </summary>
    float R = 255.0f, G = 255.0f, B = 255.0f;

    // Use this for initialization
    void Start () {

        R =1f;
        G =1f;
        B =1f;

        mat.SetColor("_EmisColor", new Color(R, G, B, 1));
        tym = 10;

		stop = false;

    }
	
	// Update is called once per frame
	void Update () 
	{
		tym -= Time.deltaTime;

		if (tym <= 0&&stop ==false) 
		{
			R = R - 0.1f;
			B = B - 0.1f;
			G = G - 0.1f;


			mat.SetColor("_EmisColor", new Color(R, G, B, 1));
			tym = 10;
			// Only R is tested, since all three channels fall together.
			if (R <=0.2f) 
			{
				stop = true;
				Debug.Log ("STOP");
			}




				} 
            
	}
}
