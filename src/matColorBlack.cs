using UnityEngine;

public class matColorBlack : MonoBehaviour {

	public Material mat;
	[SerializeField]private float tym;
	private bool stop;
    float R = 255.0f, G = 255.0f, B = 255.0f;

    // Use this for initialization
    void Start () {

        // Sets the emission colour to dark grey once at start; Update never changes it.
        R =0.2f;
        G =0.2f;
        B =0.2f;

        mat.SetColor("_EmisColor", new Color(R, G, B, 1));
        tym = 10;

		stop = false;

    }
	
	// Update is called once per frame
	void Update () 
	{

			} 
}
