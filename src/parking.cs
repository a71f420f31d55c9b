using UnityEngine;

/// <summary>
/// Draws a full-screen dim layer plus a hint image while the static show_text flag is set; any
/// script can raise the flag.
/// </summary>
public class parking : MonoBehaviour {

	public static bool show_text;
	private Texture black;
	private Texture obj_2;
	private Texture black_bg;

	// Use this for initialization
	void Start () 
	{
		obj_2 = Resources.Load("obj2", typeof(Texture2D))as Texture2D;
		black_bg = Resources.Load("semi transparent", typeof(Texture2D))as Texture2D;
	}

	void offit()
	{
		show_text = false;
		CancelInvoke("offit");
	}
	
	void OnGUI () 
	{
		if (show_text) 
		{
			// Runs every OnGUI call while shown, so offit is scheduled repeatedly; the flag clears
			// about four seconds after the first call, and offit then cancels the rest.
			Invoke("offit", 4f);
			GUI.DrawTexture(new Rect(Screen.width*0f,Screen.height*0f,Screen.width*1f,Screen.height*1f), black_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height*0.12f,Screen.width*0.2f,Screen.height*0.6f), obj_2);
		}

	}
}
