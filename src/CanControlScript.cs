/*
 * Drives a wheel-collider car from keyboard, mouse or multi-touch input and draws its on-screen
 * controls and pause menu with the immediate-mode GUI. Awake loads the button textures, and Start
 * sizes every button rectangle as a fraction of the screen and records the front wheels' resting
 * yaw. Once the "start" preference is 1, Update derives a speed from the front-left wheel's rpm
 * and spins the wheel meshes. It then takes the keyboard/mouse path when there are no touches and
 * the per-finger touch path otherwise. Both paths change motor and brake torque on all four
 * colliders and swap each button's current rect between its ...P and ...N variants, which OnGUI
 * draws. OnGUI also acts on the GamePause flag that Update sets, freezing time and audio behind a
 * menu.
 */
using UnityEngine;


public class CanControlScript : MonoBehaviour {


	public GameObject car;
	public Texture BG;
	public Texture dailog_box;
	public GUISkin menu_skin;
	public GUIStyle speedStyle;
	public GameObject halo1;
	public GameObject halo2;
	public ParticleEmitter smoke;
	public ParticleEmitter rearSmoke;
	public WheelCollider FL;
	public WheelCollider FR;
	public WheelCollider RL;
	public WheelCollider RR;
	public Transform FL_Transform;
	public Transform FR_Transform;
	public Transform RL_Transform;
	public Transform RR_Transform;
	private Texture2D accT;
	private Texture2D reverseT;
	private Texture2D camT;
	private Texture2D pauseT;
	/// <summary>
	/// Current reset button rect, swapped each frame between resetP and resetN and drawn by OnGUI;
	/// the other ...Rect fields below work the same way.
	/// </summary>
	private Rect reset;
	private Rect resetP;
	private Rect resetN;
	private Texture resetT;
	public float speedMax;
	public float reverseSpeedMax;
	public float currentSpeed;
	float truckHealthTexWidth;
	bool zeroHealth;
	// steering code
	public float SteerMaxAngle = 500f;
	public float SteerWheelSize;//size of steering wheel texture
	public Vector2 touchPos;
	public Texture2D steeringWheelTexture;
	/// <summary>
	/// -1 means no finger holds this pedal; each pedal can only be taken while the other is -1.
	/// </summary>
	private int accFID;//fingerid
	private int reverseFID;//fingerid
	private float SteerWheelAngle;//angle of steering wheel
	public Vector2 steeringWheelPivotPos = Vector2.zero;
	private bool WheelTouched;
	private Rect SteerWheelRect;
	private Rect SteerWheelTouchRect;//bigger area to touch, easy to control
	private Rect accRect;
	private Rect accRectP;
	private Rect accRectN;
	private Rect reverseRect;
	private Rect reverseRectP;
	private Rect reverseRectN;
	private Rect camRect;
	private Rect camRectP;
	private Rect camRectN;
	private Rect pauseRect;
	private Rect pauseRectP;
	private Rect pauseRectN;
	/// <summary>
	/// Kept in screen coordinates (origin bottom-left) so it can be compared with raw touch
	/// positions, unlike the GUI-space rects.
	/// </summary>
	private Vector2 SteerWheelCenter;
	/// <summary>
	/// Finger angle from the previous frame, so each frame adds only the change in angle to
	/// SteerWheelAngle.
	/// </summary>
	private float SteerWheelTempAngle;
	private float truckHealth;
	private float initialWheelSteerAngleFL;
	private float initialWheelSteerAngleFR;
	private float truckHealthVal;
	private Color truckHealthTexColor;
	private Color normalColor;
	private bool carON;
	/// <summary>
	/// Starts at 0 and latches to 1 on the first single-touch frame; OnGUI draws the touch controls
	/// only after that.
	/// </summary>
	private int touchdetected;
	private bool truckHealthLerp;
	private string carSpeed;
	/// <summary>
	/// Static, so it holds the value from whichever instance ran Update last.
	/// </summary>
	public static float steerAngle = 0;
	private int marks;
	public int Torque = 80;
	public int speedfactor = 2;
	public float WheelBackSpeed = 200f;
	private int touchId;
	public bool GamePause = false;
	[HideInInspector]
	public GameObject playerAudio;
	[HideInInspector]
	private GameObject camera;
	private GUIStyle SpeedFont;
	/// <summary>
	/// Toggles between 0 and 1 to track which of the two camera offsets is applied.
	/// </summary>
	private int campos;



	void Start () {
		touchdetected = 0;
		Cursor.visible = false;
		Screen.lockCursor = true;
		GamePause = false;
		accFID=-1;
		reverseFID=-1;
		smoke.emit=false;
		rearSmoke.emit=false;

		
		carON = false;
		// Font size is 5% of screen width, e.g. 96 px on a 1920-wide screen.
		speedStyle.fontSize = Screen.width*50/1000;
		marks = 0;
		// Overrides whatever WheelBackSpeed was set in the inspector.
		WheelBackSpeed = 600f;
		
		// Resting yaw of each front wheel mesh; Update adds the steer angle to it instead of
		// replacing it.
		initialWheelSteerAngleFL = FL_Transform.localEulerAngles.y;
		initialWheelSteerAngleFR = FR_Transform.localEulerAngles.y;
		zeroHealth=false;
		truckHealthTexWidth=1f;
		truckHealthLerp = false;
		
		Time.timeScale = 1;
		truckHealth=100;
		truckHealthVal=0;
		
		truckHealthTexColor = new Color(1f, 1f, 1f, 0.5f);
		
		normalColor = Color.white;
		
		carSpeed = "000";



		Time.timeScale = 1;
		GetComponent<Rigidbody>().centerOfMass = new Vector3(0f, 0.5f, 0f);
		
		WheelTouched=false;
		// Width and height both come from Screen.width, so the wheel is square on every aspect
		// ratio.
		SteerWheelRect = new Rect(Screen.width*0.02f, Screen.height*0.55f, Screen.width*0.25f, Screen.width*0.25f);//steering wheel position
		SteerWheelTouchRect = new Rect(0,Screen.height*0.53f, Screen.width*0.29f, Screen.width*0.29f);//bigger area to touch, easy to control

		reverseRectP = new Rect(Screen.width*0.75f, Screen.height*0.7f, Screen.width*0.12f, Screen.width*0.12f);//clutch button position
		// The N variant is slightly larger and shifted up-left, so swapping to P makes the button
		// visibly shrink as press feedback.
		reverseRectN = new Rect(Screen.width*0.7375f, Screen.height*0.7f, Screen.width*0.13f, Screen.width*0.13f);//clutch button position

		reverseRect = reverseRectN;

		accRectP = new Rect(Screen.width*0.85f, Screen.height*0.58f, Screen.width*0.15f, Screen.width*0.17f);//accelerator button position
		accRectN = new Rect(Screen.width*0.8375f, Screen.height*0.58f, Screen.width*0.16f, Screen.width*0.19f);//accelerator button position

		accRect = accRectN;

		camRectP = new Rect(Screen.width*0.05f, Screen.height*0.05f, Screen.width*0.09f, Screen.width*0.09f);//camera button position
		camRectN = new Rect(Screen.width*0.0375f, Screen.height*0.0275f, Screen.width*0.12f, Screen.width*0.12f);//camera button position

		camRect = camRectN;

		pauseRectP = new Rect(Screen.width*0.88f, Screen.height*0.05f, Screen.width*0.09f, Screen.width*0.09f);//pause/menu button position
		pauseRectN = new Rect(Screen.width*0.8675f, Screen.height*0.0275f, Screen.width*0.12f, Screen.width*0.12f);//pause/menu button position


		pauseRect = pauseRectN;

		resetP = new Rect(Screen.width*0.75f, Screen.height*0.05f, Screen.width*0.07f, Screen.width*0.07f);//reset button position
		resetN = new Rect(Screen.width*0.7375f, Screen.height*0.0275f, Screen.width*0.1f, Screen.width*0.1f);//reset button position


		reset = resetN;



		// Converts the rect centre from GUI y (top-down) to screen y; at 1920x1080 the rect is at
		// y 594 with size 480, giving a centre of (278.4, 246).
		SteerWheelCenter=new Vector2(SteerWheelRect.x+SteerWheelRect.width*0.5f,Screen.height-SteerWheelRect.y-SteerWheelRect.height*0.5f);//steering wheel center for calculating touch angle to rotate steering
		SteerWheelAngle=0;

		// Requires children named "CarAudio" and "Camera"; if either is missing, .gameObject
		// throws.
		playerAudio = transform.FindChild("CarAudio").gameObject;
		camera = transform.FindChild("Camera").gameObject;

		// Only the exact value "FALSE" mutes; any other value or an unset key plays at full
		// volume.
		if(PlayerPrefs.GetString("Sound") == "FALSE")
		{
			AudioListener.volume = 0;
		}
		else{
			AudioListener.volume = 1;
		}


	}

	/// <summary>
	/// Runs before Start; textures are loaded by name from a Resources folder, and the as-cast
	/// leaves a field null if its asset is not found.
	/// </summary>
	void Awake()
	{
		accT = Resources.Load("accelerator1",typeof(Texture2D))as Texture2D;
		reverseT = Resources.Load("brake1",typeof(Texture2D))as Texture2D;
		camT = Resources.Load("CAMERA",typeof(Texture2D))as Texture2D;
		pauseT = Resources.Load("PAUSE",typeof(Texture2D))as Texture2D;
		resetT= Resources.Load("reset",typeof(Texture2D))as Texture2D;

	}
	// Update is called once per frame
	void Update () {

		
		// Latches once and is never cleared, so the touch controls stay visible after the first
		// touch.
		if(Input.touchCount == 1 && touchdetected == 0)
		{
			touchdetected = 1;
		}
		
		// All driving and input handling waits until the "start" preference is 1.
		if(PlayerPrefs.GetInt("start") == 1)
		{
			if(currentSpeed < 0)
			{
				currentSpeed = -currentSpeed;
			}
			
			// Signed: 6 stands in for 2π, so radius 0.4 and 500 rpm give 6*0.4*500*60/1000 = 72;
			// negative rpm gives a negative speed, which the reverse logic and OnGUI's "Reverse"
			// label rely on.
			currentSpeed = 6*FL.radius*FL.rpm*60/1000;//speed in km per hr
			currentSpeed = Mathf.Round(currentSpeed); 
			// Three-digit text of the magnitude, e.g. 7 becomes "007".
			carSpeed = Mathf.Abs(currentSpeed).ToString("000");
			// Pitch is 0.75 at rest and rises by 1 for each multiple of speedMax.
			playerAudio.GetComponent<AudioSource>().pitch = Mathf.Abs(currentSpeed / speedMax)+ 0.75f;


			// wheel rotation Animation
			steerAngle = SteerWheelAngle/20;
			// Same angle on both front colliders, e.g. a drawn wheel at 500 gives 25 degrees.
			FL.steerAngle = steerAngle ;
			FR.steerAngle = steerAngle ;
			
			// Degrees turned this frame from revolutions per minute, e.g. 60 rpm at a 0.02 s frame
			// gives 7.2 degrees; axis and sign differ per wheel to match each mesh's local
			// orientation.
			FR_Transform.Rotate(0,0,-FR.rpm/60*360*Time.deltaTime);
			FL_Transform.Rotate(0,0,FL.rpm/60*360*Time.deltaTime);
			RL_Transform.Rotate(RL.rpm/60*360*Time.deltaTime,0,0);
			RR_Transform.Rotate(-RR.rpm/60*360*Time.deltaTime,0,0);
			
			
			// The mesh yaw is exaggerated 1.75 times the collider angle, so 25 degrees shows as
			// 43.75 degrees from rest.
			FR_Transform.localEulerAngles = new Vector3(FR_Transform.localEulerAngles.x, initialWheelSteerAngleFR + steerAngle * 1.75f,
			                                            FR_Transform.localEulerAngles.z);
			FL_Transform.localEulerAngles = new Vector3(FL_Transform.localEulerAngles.x, initialWheelSteerAngleFL + steerAngle * 1.75f,
			                                            FL_Transform.localEulerAngles.z);
			
			


			// Mouse position flipped into GUI space so it can be tested against the button rects.
			Vector2 p1 = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (Input.touchCount == 0)
			{
				if((Input.GetKey(KeyCode.D))||Input.GetKey(KeyCode.RightArrow))
				{
					// Lerp with t = deltaTime eases toward the limit, e.g. from 0 at a 0.02 s
					// frame it moves 2% of 500 = 10 degrees; releasing recentres five times
					// faster.
					SteerWheelAngle=Mathf.Lerp(SteerWheelAngle, SteerMaxAngle, Time.deltaTime);
					
				} else if (Input.GetKey(KeyCode.A)||(Input.GetKey(KeyCode.LeftArrow))) {
					SteerWheelAngle=Mathf.Lerp(SteerWheelAngle, -SteerMaxAngle, Time.deltaTime);
					
				}
				else{
					SteerWheelAngle=Mathf.Lerp(SteerWheelAngle, 0, Time.deltaTime * 5);
				}
				// GetMouseButtonUp is true only on the release frame, so the pressed rect shows
				// for one frame.
				if((camRect.Contains(p1) && Input.GetMouseButtonUp(0))||Input.GetKeyUp(KeyCode.C))
				{
					// Wraps 1 back to 0; the offset is added on 1 and subtracted on 0, so the
					// camera alternates between two positions and returns exactly.
					campos=campos+1;
					camRect = camRectP;
					if(campos>1)
					{
						campos=0;
					}
					if(campos==1){
						camera.transform.localPosition+=new Vector3(0f, 7f, -7f);
					}
					if(campos==0){
						camera.transform.localPosition-=new Vector3(0f, 7f, -7f);
					}
					
				}
				else{
					camRect = camRectN;
				}
				
				// Only sets the flag and preferences; OnGUI does the actual pausing.
				if((pauseRect.Contains(p1) && Input.GetMouseButtonUp(0))||Input.GetKeyDown(KeyCode.Escape))
				{
					pauseRect = pauseRectP;
					GamePause = true;
					PlayerPrefs.SetInt("Pause",1);
					PlayerPrefs.SetInt("AdmobAd",1);

				}
				else
				{
					pauseRect = pauseRectN;
				}
				if((reset.Contains(p1) && Input.GetMouseButtonUp(0))||Input.GetKeyDown(KeyCode.R))
				{
					reset = resetP;
					
					// Resets only local rotation, leaving the car where it is.
					car.transform.localRotation =  Quaternion.identity; 
					
				}
				else
				{
					reset = resetN;
				}
				// Mouse position inside the rect counts as held with no button pressed.
				if(accRect.Contains(p1) || Input.GetKey(KeyCode.UpArrow)|| Input.GetKey(KeyCode.W) )
				{
					
					accRect = accRectP;
					reverseRect = reverseRectN;
					
					// Torque grows with the gap to speedMax and builds up over frames, e.g.
					// speedMax 100, speed 60, 0.02 s frame adds 40*0.02*0.1 = 0.08 per wheel.
					if(currentSpeed <= speedMax)
					{
						float f = speedMax - currentSpeed;
						FL.motorTorque += f * Time.deltaTime * 0.1f;
						FR.motorTorque += f * Time.deltaTime * 0.1f;
						RL.motorTorque += f * Time.deltaTime * 0.1f;
						RR.motorTorque += f * Time.deltaTime * 0.1f;
						
						
						// While rolling backwards, pressing forward adds brake at 20 per second
						// plus extra drive; otherwise brakes are released.
						if(currentSpeed<0)
						{
							FL.brakeTorque += Time.deltaTime * 20;
							FR.brakeTorque += Time.deltaTime * 20;
							RL.brakeTorque += Time.deltaTime * 20;
							RR.brakeTorque += Time.deltaTime * 20;
							
							
							//For EBD effect
							FL.motorTorque += Time.deltaTime * 10;
							FR.motorTorque += Time.deltaTime * 10;
							RL.motorTorque += Time.deltaTime * 10;
							RR.motorTorque += Time.deltaTime * 10;
						}
						else
						{
							FL.brakeTorque =0;
							FR.brakeTorque =0;
							RL.brakeTorque =0;
							RR.brakeTorque =0;
						}
						
					}
					else
					{
						// Above speedMax brakes grow by 15*15 = 225 per second.
						FL.brakeTorque += Mathf.Abs(15)* Time.deltaTime * 15;
						FR.brakeTorque += Mathf.Abs(15)* Time.deltaTime * 15;
						RL.brakeTorque += Mathf.Abs(15)* Time.deltaTime * 15;
						RR.brakeTorque += Mathf.Abs(15)* Time.deltaTime * 15;
					}
					
					// If any wheel exceeds 50, all four are set to 50, keeping them equal.
					if(FL.motorTorque >50 || FR.motorTorque >50 || RL.motorTorque >50 || RR.motorTorque >50)
					{
						FL.motorTorque = 50;
						FR.motorTorque = 50;
						RL.motorTorque = 50;
						RR.motorTorque = 50;
					}
				}
				else if(reverseRect.Contains(p1) || Input.GetKey(KeyCode.DownArrow)|| Input.GetKey(KeyCode.S))
				{
					reverseRect = reverseRectP;
					accRect = accRectN;
					
					// reverseSpeedMax is compared with the signed speed, so it acts as a lower
					// bound; e.g. limit -20 at speed 5 gives f = 25 and -0.5 per wheel on a 0.02 s
					// frame.
					if(currentSpeed > reverseSpeedMax)
					{
						float f = Mathf.Abs(reverseSpeedMax - currentSpeed);
						if(currentSpeed < 10)
						{
							FL.brakeTorque = 0;
							FR.brakeTorque = 0;
							RL.brakeTorque = 0;
							RR.brakeTorque = 0;
							
							FL.motorTorque -= f * Time.deltaTime ;
							FR.motorTorque -= f * Time.deltaTime ;
							RL.motorTorque -= f * Time.deltaTime ;
							RR.motorTorque -= f * Time.deltaTime ;
						}
						else
						{
							// At 10 km/h or more, reverse acts as a brake growing 25 per second
							// instead of driving.
							FL.motorTorque =0;
							FR.motorTorque =0;
							RL.motorTorque =0;
							RR.motorTorque =0;
							if(currentSpeed>0)
							{
								FL.brakeTorque += Time.deltaTime * 25;
								FR.brakeTorque += Time.deltaTime * 25;
								RL.brakeTorque += Time.deltaTime * 25;
								RR.brakeTorque += Time.deltaTime * 25;
							}
							else
							{
								
								FL.brakeTorque = 0;
								FR.brakeTorque = 0;
								RL.brakeTorque = 0;
								RR.brakeTorque = 0;
							}
						}
						
					}
					
					else
					{
						FL.brakeTorque += Mathf.Abs(15) * Time.deltaTime * 15;
						FR.brakeTorque += Mathf.Abs(15) * Time.deltaTime * 15;
						RL.brakeTorque += Mathf.Abs(15) * Time.deltaTime * 15;
						RR.brakeTorque += Mathf.Abs(15) * Time.deltaTime * 15;
					}
					
					
					
					// Mirror of the forward cap: all four wheels are held at -50 at most.
					if(FL.motorTorque < -50 || FR.motorTorque < -50 || RL.motorTorque < -50 || RR.motorTorque < -50)
					{
						FL.motorTorque = -50;
						FR.motorTorque = -50;
						RL.motorTorque = -50;
						RR.motorTorque = -50;
					}
				}
				else
				{
					
					// With no pedal, drive is cut but brake torque is left as it was.
					reverseRect = reverseRectN;
					accRect = accRectN;
					FL.motorTorque = 0; 
					FR.motorTorque = 0; 
					RL.motorTorque = 0; 
					RR.motorTorque = 0; 
					
					
					
					
				}
				
			}
			
			else
			{
				
				
				// Every touch is tested against every button; reset, camera and pause fire only on
				// the frame a finger lifts inside them.
				foreach(Touch t in Input.touches)
				{
					Vector2 p = new Vector2(t.position.x, Screen.height - t.position.y);
					if(reset.Contains(p) && t.phase == TouchPhase.Ended)
					{
						reset = resetP;
						
						car.transform.localRotation =  Quaternion.identity; 
						
					}
					else
					{
						reset = resetN;
					}
					
					
					if(camRect.Contains(p) && t.phase == TouchPhase.Ended)
					{
						campos=campos+1;
						camRect = camRectP;
						if(campos>1)
						{
							campos=0;
						}
						if(campos==1){
							camera.transform.localPosition+=new Vector3(0f, 7f, -7f);
						}
						if(campos==0){
							camera.transform.localPosition-=new Vector3(0f, 7f, -7f);
						}
					}
					else
					{
						camRect = camRectN;
					}
					
					if(pauseRect.Contains(p) && t.phase == TouchPhase.Ended)
					{
						pauseRect = pauseRectP;
						
						GamePause = true;
						PlayerPrefs.SetInt("Pause",1);
						PlayerPrefs.SetInt("AdmobAd",1);
					}
					else
					{
						pauseRect = pauseRectN;
					}
					// A pedal can only be taken while the other one is free, so at most one pedal
					// drives at a time; touch uses twice the keyboard gain.
					if(accRect.Contains(p) && reverseFID == -1)  
					{
						accFID = t.fingerId;
						accRect = accRectP;
						reverseRect = reverseRectN;
						
						
						if(currentSpeed <= speedMax)
						{
							float f = speedMax - currentSpeed;
							FL.motorTorque += f * Time.deltaTime * 0.2f;
							FR.motorTorque += f * Time.deltaTime * 0.2f;
							RL.motorTorque += f * Time.deltaTime * 0.2f;
							RR.motorTorque += f * Time.deltaTime * 0.2f;
							
							
							if(currentSpeed<0)
							{
								FL.brakeTorque += Time.deltaTime * 20;
								FR.brakeTorque += Time.deltaTime * 20;
								RL.brakeTorque += Time.deltaTime * 20;
								RR.brakeTorque += Time.deltaTime * 20;
								
								
								//For EBD effect
								FL.motorTorque += Time.deltaTime * 25;
								FR.motorTorque += Time.deltaTime * 25;
								RL.motorTorque += Time.deltaTime * 25;
								RR.motorTorque += Time.deltaTime * 25;
							}
							else
							{
								FL.brakeTorque =0;
								FR.brakeTorque =0;
								RL.brakeTorque =0;
								RR.brakeTorque =0;
							}
							
						}
						else
						{
							FL.brakeTorque += Mathf.Abs(15)* Time.deltaTime * 15;
							FR.brakeTorque += Mathf.Abs(15)* Time.deltaTime * 15;
							RL.brakeTorque += Mathf.Abs(15)* Time.deltaTime * 15;
							RR.brakeTorque += Mathf.Abs(15)* Time.deltaTime * 15;
						}
						
						if(FL.motorTorque >50 || FR.motorTorque >50 || RL.motorTorque >50 || RR.motorTorque >50)
						{
							FL.motorTorque = 50;
							FR.motorTorque = 50;
							RL.motorTorque = 50;
							RR.motorTorque = 50;
						}
					}
					else if(reverseRect.Contains(p) && accFID == -1) 
					{
						reverseFID = t.fingerId;
						reverseRect = reverseRectP;
						accRect = accRectN;
						
						
						
						if(currentSpeed > reverseSpeedMax)
						{
							float f = Mathf.Abs(reverseSpeedMax - currentSpeed);
							if(currentSpeed < 10)
							{
								FL.brakeTorque = 0;
								FR.brakeTorque = 0;
								RL.brakeTorque = 0;
								RR.brakeTorque = 0;
								
								FL.motorTorque -= f * Time.deltaTime ;
								FR.motorTorque -= f * Time.deltaTime ;
								RL.motorTorque -= f * Time.deltaTime ;
								RR.motorTorque -= f * Time.deltaTime ;
							}
							else
							{
								FL.motorTorque =0;
								FR.motorTorque =0;
								RL.motorTorque =0;
								RR.motorTorque =0;
								if(currentSpeed>0)
								{
									FL.brakeTorque += Time.deltaTime * 25;
									FR.brakeTorque += Time.deltaTime * 25;
									RL.brakeTorque += Time.deltaTime * 25;
									RR.brakeTorque += Time.deltaTime * 25;
								}
								else
								{
									
									FL.brakeTorque = 0;
									FR.brakeTorque = 0;
									RL.brakeTorque = 0;
									RR.brakeTorque = 0;
								}
							}
							
						}
						
						else
						{
							FL.brakeTorque += Mathf.Abs(15) * Time.deltaTime * 15;
							FR.brakeTorque += Mathf.Abs(15) * Time.deltaTime * 15;
							RL.brakeTorque += Mathf.Abs(15) * Time.deltaTime * 15;
							RR.brakeTorque += Mathf.Abs(15) * Time.deltaTime * 15;
						}
						
						
						
						if(FL.motorTorque < -50 || FR.motorTorque < -50 || RL.motorTorque < -50 || RR.motorTorque < -50)
						{
							FL.motorTorque = -50;
							FR.motorTorque = -50;
							RL.motorTorque = -50;
							RR.motorTorque = -50;
						}
					}
					
					// A finger that slides or rests outside its pedal releases it.
					if(t.phase == TouchPhase.Moved)
					{
						if(!accRect.Contains(p) && accFID == t.fingerId)
						{
							accFID = -1;
						}
						if(!reverseRect.Contains(p) && reverseFID == t.fingerId)
						{
							reverseFID = -1;
						}
					}
					if(t.phase == TouchPhase.Stationary)
					{
						if(!accRect.Contains(p) && accFID == t.fingerId)
						{
							accFID = -1;
						}
						if(!reverseRect.Contains(p) && reverseFID == t.fingerId)
						{
							reverseFID = -1;
						}
					}
					// Lifting inside the pedal also releases it.
					if(t.phase == TouchPhase.Ended)
					{
						if(accRect.Contains(p) && accFID == t.fingerId)
						{
							accFID = -1;
						}
						if(reverseRect.Contains(p) && reverseFID == t.fingerId)
						{
							reverseFID = -1;
						}
					}
					
				}
				
				// With neither pedal held, touch play cuts drive and adds brake at 20 per second,
				// unlike the keyboard path.
				if(accFID == -1 && reverseFID == -1)
				{
					reverseRect = reverseRectN;
					accRect = accRectN;
					FL.motorTorque = 0; 
					FR.motorTorque = 0; 
					RL.motorTorque = 0; 
					RR.motorTorque = 0; 
					FL.brakeTorque += Time.deltaTime * 20;
					FR.brakeTorque += Time.deltaTime * 20;
					RL.brakeTorque += Time.deltaTime * 20;
					RR.brakeTorque += Time.deltaTime * 20;
				}
				
				//steering code
				
				if(WheelTouched)
				{
					foreach(Touch t in Input.touches)
					{
						// Only the finger that grabbed the wheel steers; on Ended or Canceled its
						// last position is still used this frame.
						if(t.fingerId==touchId)
						{
							touchPos=t.position;
							if(t.phase==TouchPhase.Ended || t.phase==TouchPhase.Canceled)
							{
								WheelTouched=false;
							}
						}
					}
					// Vector2.Angle is unsigned (0 to 180 from up), so the side of the centre
					// supplies the sign; a finger moving from straight above to straight right
					// adds 90.
					float angle=Vector2.Angle(Vector2.up, touchPos-SteerWheelCenter);//calculate angle between touchpos and center of rectangle

					// Touches within 20 px of the centre are ignored, since the angle swings
					// wildly there.
					if(Vector2.Distance(touchPos, SteerWheelCenter)>20)//way from center of circle, for dead zone
					{
						if(touchPos.x>SteerWheelCenter.x)
						{
							SteerWheelAngle+=angle-SteerWheelTempAngle;
						} else {
							SteerWheelAngle-=angle-SteerWheelTempAngle;
						}
					}
					
					if(SteerWheelAngle>SteerMaxAngle)
					{
						SteerWheelAngle=SteerMaxAngle;
					} else if(SteerWheelAngle<-SteerMaxAngle)
					{
						SteerWheelAngle=-SteerMaxAngle;
					}

					// Stored so the next frame adds only the change in angle.
					SteerWheelTempAngle=angle;
				} else {
					
					foreach(Touch t in Input.touches)
					{
						
						if(t.phase==TouchPhase.Began || t.phase==TouchPhase.Moved)
						{
							// The hit test flips y because SteerWheelTouchRect is in GUI space. Began
							// or Moved both count, so a finger sliding onto the wheel also grabs
							// it.
							if(SteerWheelTouchRect.Contains(new Vector2(t.position.x,Screen.height - t.position.y)))
							{
								WheelTouched=true;
								// Baseline angle in screen coordinates, matching SteerWheelCenter,
								// so the first Held frame adds nothing.
								SteerWheelTempAngle=Vector2.Angle(Vector2.up, t.position-SteerWheelCenter);//calculate angle between first touchpos and up direction
								touchId=t.fingerId;
							}
							
						}
					}
					
					// With no finger on it, the wheel returns to centre at a constant
					// WheelBackSpeed per second, e.g. 600*0.02 = 12 degrees per frame.
					if(!Mathf.Approximately(0f, SteerWheelAngle))
					{
						float decay = (WheelBackSpeed * Time.deltaTime);
						
						// Snaps to 0 when the step would overshoot, so it never swings past
						// centre.
						if (Mathf.Abs(decay) > Mathf.Abs(SteerWheelAngle))
						{
							SteerWheelAngle = 0f;
						} else {
							if (SteerWheelAngle>0)
							{
								SteerWheelAngle -= decay;
							} else {
								SteerWheelAngle += decay;
							}
						}

					}
				}
			}
		}
	}
	
		
		/// <summary>
		/// Can run several times per frame, so it only draws and reacts to GUI buttons.
		/// </summary>
		void OnGUI()
	{
		
		if(currentSpeed >= 0)
		{
			// Shown value is speedfactor times the speed, e.g. 2 and 36 give "72 K/hr"; any
			// negative speed shows "Reverse" instead.
			GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.025f, Screen.width * 0.10f, Screen.height * 0.10f), "" + (speedfactor * currentSpeed).ToString() + " K/hr",speedStyle);
		}
		
		else
		{
			GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.025f, Screen.width * 0.10f, Screen.height * 0.10f),  " Reverse",speedStyle);
		}
		
		if(GamePause)
		{
			Cursor.visible = true;
			Screen.lockCursor = false;
			// Zero timeScale stops physics and makes Time.deltaTime 0, so Update's torque and
			// steering changes stop too.
			Time.timeScale = 0;
			AudioListener.volume = 0;
			GUI.depth = 0;
			GUI.DrawTexture(new Rect(0, 0, (Screen.width*1), (Screen.height*1)), BG);
			GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.1f, Screen.width * 0.6f, Screen.height * 0.9f), dailog_box);
			
			// Resume restores volume from the "Sound" preference and relocks the cursor.
			if(GUI.Button(new Rect(Screen.width * 0.37f, Screen.height * 0.34f, Screen.width * 0.28f, Screen.height * 0.10f), "", menu_skin.customStyles[15]))
			{
				AudioListener.volume = PlayerPrefs.GetString("Sound") == "FALSE" ? 0 : 1;
				Time.timeScale = 1;
				GamePause = false;
				Cursor.visible = false;
				Screen.lockCursor = true;
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.37f, Screen.height * 0.44f, Screen.width * 0.28f, Screen.height * 0.10f), "", menu_skin.customStyles[16]))
			{
				// Reloads the current scene; the lines after it still reset time and the flag.
				Application.LoadLevel(Application.loadedLevel);
				AudioListener.volume = 1;
				Time.timeScale = 1;
				GamePause = false;
			}
			
			
			if(GUI.Button(new Rect(Screen.width * 0.37f, Screen.height * 0.54f, Screen.width * 0.28f, Screen.height * 0.10f), "", menu_skin.customStyles[17]))
			{
				// Loads build scene index 1.
				Application.LoadLevel(1);
				AudioListener.volume = PlayerPrefs.GetString("Sound") == "FALSE" ? 0 : 1;
				Time.timeScale = 1;
				GamePause = false;
			}
			if(GUI.Button(new Rect(Screen.width * 0.37f, Screen.height * 0.64f, Screen.width * 0.28f, Screen.height * 0.10f), "", menu_skin.customStyles[18]))
			{
				// Opens a fixed external web page.
				Application.OpenURL("https://www.microsoft.com/store/apps/9nblggh594mc");
			}
		}
		else if(touchdetected == 1)
		{
			GUI.depth = 1;
			GUI.DrawTexture(reset, resetT);
			GUI.DrawTexture(pauseRect, pauseT);
			GUI.DrawTexture(camRect, camT);
			GUI.DrawTexture(accRect, accT);
			GUI.DrawTexture(reverseRect, reverseT);
			Matrix4x4 matrixBackup = GUI.matrix;
			// The drawn wheel turns by SteerWheelAngle in degrees around its centre plus
			// steeringWheelPivotPos, so it can show up to ±500 degrees.
			GUIUtility.RotateAroundPivot(SteerWheelAngle, SteerWheelRect.center + steeringWheelPivotPos);
			GUI.DrawTexture(SteerWheelRect, steeringWheelTexture);
			// Restoring the matrix keeps the rotation from applying to anything drawn later.
			GUI.matrix = matrixBackup;
		}
	}
	}
