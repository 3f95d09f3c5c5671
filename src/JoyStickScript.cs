/*
 * Draws an on-screen thumbstick with Unity's immediate-mode GUI and turns a mouse or touch drag
 * into three public readings: a distance (MoveLength), a quadrant code (JoyState) and a
 * counterclockwise angle in degrees (MoveAngle). Start fixes the layout from the screen size,
 * loads the textures and caches one GlobalScript_N component from each of the fifty Target
 * objects. OnGUI draws the stick only while the help and photo screens are closed and
 * GetTrackerState reports true. GetTrackerState decides from the cached PlayIndex values and the
 * animations playing on the Targets. A press inside MaxLength sets touchIn, and while touchIn
 * stays set each OnGUI call moves the knob, clamped to the MaxLength circle. A release or a press
 * outside resets the stick through ResetJoyStick.
 */
using UnityEngine;

/// <summary>
/// Scene objects tagged TrackerCheck, GUI_event and GUI_base must each exist with the component
/// read from them, since GetComponent is called straight on the result of each tag lookup; objects
/// tagged Target drive GetTrackerState.
/// </summary>
public class JoyStickScript : MonoBehaviour {
	
	/// <summary>
	/// JoyBg is drawn as the stick's background. JoyMainA is the knob texture at rest and JoyMainD
	/// the knob texture while a press or drag is active. JoyHide is drawn in place of the stick
	/// when GetTrackerState is false but Istracking is set.
	/// </summary>
	private Texture2D JoyBg;
	private Texture2D JoyMainA;
	private Texture2D JoyMainD;
	private Texture2D JoyHide;
	/// <summary>
	/// JoyMainStyle's background is swapped between JoyMainA and JoyMainD at run time, so it is
	/// state shared between OnGUI and ResetJoyStick.
	/// </summary>
	private GUIStyle JoyBgStyle;
	private GUIStyle JoyMainStyle;
	private GUIStyle JoyHideStyle;
	/// <summary>
	/// All three rects use GUI coordinates, with the origin at the top-left and y growing downward.
	/// JoyBgRect and JoyHideRect never move; JoyMainRect is rewritten on every OnGUI pass that
	/// handles input.
	/// </summary>
	private Rect JoyBgRect;
	private Rect JoyMainRect;
	private Rect JoyHideRect;
	/// <summary>
	/// Fixed stick centre in GUI coordinates; every offset, distance and angle below is measured
	/// from it.
	/// </summary>
	private Vector2 JoyCenter;
	/// <summary>
	/// Half sizes, so each rect is built as centre minus half, with width and height twice the
	/// half.
	/// </summary>
	private Vector2 JoyBgHalf;
	private Vector2 JoyMainHalf;
	/// <summary>
	/// Holds the raw Input.mousePosition, whose y grows upward from the bottom of the screen; the
	/// code converts it with Screen.height - y before comparing it with GUI coordinates.
	/// </summary>
	private Vector2 JoyMainMove;
	/// <summary>
	/// Radius within which a press is accepted and to which the knob centre is clamped while
	/// dragging; on a 1000-pixel-high screen it is 87.5 pixels.
	/// </summary>
	private float MaxLength;

	/// <summary>
	/// Starts true and is set false by the first press inside MaxLength; nothing in this class sets
	/// it back to true.
	/// </summary>
	public bool defaultAngle = true;

	/// <summary>
	/// Pointer distance from JoyCenter. It is below MaxLength on an accepted press, capped at
	/// MaxLength while dragging, and 0 after a reset or while the stick is hidden.
	/// </summary>
	public float MoveLength;
	/// <summary>
	/// Pointer offset from JoyCenter in GUI coordinates, so a positive y means below the centre on
	/// screen.
	/// </summary>
	private Vector2 diffMoveLength;
	/// <summary>
	/// Knob offset of length MaxLength, used only when a drag goes past MaxLength.
	/// </summary>
	private Vector2 overMoveLength;
	
	/// <summary>
	/// Comes from Atan of dy/dx rather than Atan2, so it only spans -π/2 to π/2 and the quadrant
	/// must be recovered from the signs of diffMoveLength. A dx of 0 gives an infinite ratio and an
	/// angle of ±π/2.
	/// </summary>
	public float MoveAtan;
	/// <summary>
	/// After the quadrant branches, MoveAngle runs from 0 to 360 degrees, counted counterclockwise
	/// from screen-right with screen-up positive. JoyState names the quadrant: 1 upper right, 2
	/// upper left, 3 lower left, 4 lower right.
	/// </summary>
	public float MoveAngle;

	//Joystick的狀態
	public int JoyState = 0;
	
	//判斷搖桿是否一按下就離開範圍
	public bool touchIn = false;

	//判斷是否追蹤
	private bool Istracking;

	/// <summary>
	/// Fifty scene objects paired by number with the GlobalScript_N fields. Start calls
	/// GetComponent on every one, so all fifty must be assigned. GetTrackerState reads
	/// transform.animation on each, so each needs a legacy Animation component.
	/// </summary>
	public GameObject Target1;
	public GameObject Target2;
	public GameObject Target3;
	public GameObject Target4;
	public GameObject Target5;
	public GameObject Target6;
	public GameObject Target7;
	public GameObject Target8;
	public GameObject Target9;
	public GameObject Target10;
	public GameObject Target11;
	public GameObject Target12;
	public GameObject Target13;
	public GameObject Target14;
	public GameObject Target15;
	public GameObject Target16;
	public GameObject Target17;
	public GameObject Target18;
	public GameObject Target19;
	public GameObject Target20;
	public GameObject Target21;
	public GameObject Target22;
	public GameObject Target23;
	public GameObject Target24;
	public GameObject Target25;
	public GameObject Target26;
	public GameObject Target27;
	public GameObject Target28;
	public GameObject Target29;
	public GameObject Target30;
	public GameObject Target31;
	public GameObject Target32;
	public GameObject Target33;
	public GameObject Target34;
	public GameObject Target35;
	public GameObject Target36;
	public GameObject Target37;
	public GameObject Target38;
	public GameObject Target39;
	public GameObject Target40;
	public GameObject Target41;
	public GameObject Target42;
	public GameObject Target43;
	public GameObject Target44;
	public GameObject Target45;
	public GameObject Target46;
	public GameObject Target47;
	public GameObject Target48;
	public GameObject Target49;
	public GameObject Target50;



	/// <summary>
	/// Filled in Start from the matching TargetN; GetTrackerState reads only their PlayIndex field.
	/// </summary>
	private GlobalScript_1 script1;
	private GlobalScript_2 script2;
	private GlobalScript_3 script3;
	private GlobalScript_4 script4;
	private GlobalScript_5 script5;
	private GlobalScript_6 script6;
	private GlobalScript_7 script7;
	private GlobalScript_8 script8;
	private GlobalScript_9 script9;
	private GlobalScript_10 script10;
	private GlobalScript_11 script11;
	private GlobalScript_12 script12;
	private GlobalScript_13 script13;
	private GlobalScript_14 script14;
	private GlobalScript_15 script15;
	private GlobalScript_16 script16;
	private GlobalScript_17 script17;
	private GlobalScript_18 script18;
	private GlobalScript_19 script19;
	private GlobalScript_20 script20;
	private GlobalScript_21 script21;
	private GlobalScript_22 script22;
	private GlobalScript_23 script23;
	private GlobalScript_24 script24;
	private GlobalScript_25 script25;
	private GlobalScript_26 script26;
	private GlobalScript_27 script27;
	private GlobalScript_28 script28;
	private GlobalScript_29 script29;
	private GlobalScript_30 script30;
	private GlobalScript_31 script31;
	private GlobalScript_32 script32;
	private GlobalScript_33 script33;
	private GlobalScript_34 script34;
	private GlobalScript_35 script35;
	private GlobalScript_36 script36;
	private GlobalScript_37 script37;
	private GlobalScript_38 script38;
	private GlobalScript_39 script39;
	private GlobalScript_40 script40;
	private GlobalScript_41 script41;
	private GlobalScript_42 script42;
	private GlobalScript_43 script43;
	private GlobalScript_44 script44;
	private GlobalScript_45 script45;
	private GlobalScript_46 script46;
	private GlobalScript_47 script47;
	private GlobalScript_48 script48;
	private GlobalScript_49 script49;
	private GlobalScript_50 script50;

	/// <summary>
	/// Found once in Start through the TrackerCheck tag; GetTrackerState calls IsShowing on it once
	/// per visited Target object.
	/// </summary>
	private CheckMarkerScript checkMarkerScript;
	
	// Use this for initialization
	void Start () {

		// All layout below is computed once from the screen size at start, so a later change of
		// resolution or orientation leaves the stick at its old size and place.
		checkMarkerScript = GameObject.FindGameObjectWithTag ("TrackerCheck").GetComponent<CheckMarkerScript>();

		//當搖桿處於Idle時的中心位置
		JoyCenter.x = Screen.width *0.15f;
		// The centre sits 15% across from the left and 85% down from the top; on a 1600 by 1000
		// screen that is (240, 850) in GUI coordinates.
		JoyCenter.y = Screen.height *0.85f;

		//定義底圖的寬度與高度
		JoyBgHalf.x = Screen.height *0.125f;
		// Both half sizes use Screen.height, so the background is a square a quarter of the screen
		// height wide: 250 pixels on a 1000-pixel-high screen, spanning 725 to 975 vertically.
		JoyBgHalf.y = Screen.height *0.125f;

		//定義搖桿主體的寬度與高度
		JoyMainHalf.x = Screen.height *0.05f;
		// The knob is a square a tenth of the screen height wide. With MaxLength at 87.5 on a
		// 1000-pixel screen, the knob's edge can reach 137.5 pixels from the centre.
		JoyMainHalf.y = Screen.height *0.05f;

		//搖桿主體位置最大範圍
		MaxLength = Screen.height*0.0875f; 
	
		//載入搖桿素材
		JoyBg = Resources.Load("Images/GUI/JoyBg") as Texture2D;  
		// Resources.Load with "as Texture2D" gives null if the asset is absent or of another type,
		// leaving that style with no background image.
		JoyMainA = Resources.Load("Images/GUI/JoyMainA") as Texture2D;
		JoyMainD = Resources.Load("Images/GUI/JoyMainD") as Texture2D;
		JoyHide = Resources.Load("Images/GUI/JoyHide") as Texture2D;

		//搖桿底圖GUI Style
		JoyBgStyle = new GUIStyle();
		JoyBgStyle.alignment = TextAnchor.MiddleCenter;
		JoyBgStyle.normal.background = JoyBg;


		//搖桿Idle時的位置
		JoyBgRect = new Rect(JoyCenter.x -JoyBgHalf.x, JoyCenter.y -JoyBgHalf.y, JoyBgHalf.x *2, JoyBgHalf.y *2);


		//Tracker消失後出現
		JoyHideStyle = new GUIStyle();
		JoyHideStyle.alignment = TextAnchor.MiddleCenter;
		// JoyHideRect equals JoyBgRect, so the hide image takes the exact square of the
		// background.
		JoyHideStyle.normal.background = JoyHide;

		//Tracker消失後出現的位置
		JoyHideRect = new Rect(JoyCenter.x -JoyBgHalf.x, JoyCenter.y -JoyBgHalf.y, JoyBgHalf.x *2, JoyBgHalf.y *2);

		//搖桿主體Style
		JoyMainStyle = new GUIStyle();
		JoyMainStyle.alignment = TextAnchor.MiddleCenter;
		// Starts on the idle texture; OnGUI switches it to JoyMainD once a press is accepted, and
		// ResetJoyStick switches it back.
		JoyMainStyle.normal.background = JoyMainA;

		//搖桿主體Idle時的位置
		JoyMainRect = new Rect(JoyCenter.x -JoyMainHalf.x, JoyCenter.y -JoyMainHalf.y, JoyMainHalf.x *2, JoyMainHalf.y *2);


		// Each case runs exactly once, in order 1 to 50, so the loop amounts to fifty plain
		// assignments. An unassigned TargetN throws at that index and leaves every later script
		// field unset.
		for(int i=1; i <= 50; i++)
		{
			switch(i)
			{
				case 1:
					// GetComponent gives null if TargetN has no GlobalScript_1, and
					// GetTrackerState later reads PlayIndex from that field.
					script1 = Target1.GetComponent<GlobalScript_1>();
					break;
				
				case 2:
					script2 = Target2.GetComponent<GlobalScript_2>();
					break;
				
				case 3:
					script3 = Target3.GetComponent<GlobalScript_3>();
					break;
				
				case 4:
					script4 = Target4.GetComponent<GlobalScript_4>();
					break;
				
				case 5:
					script5 = Target5.GetComponent<GlobalScript_5>();
					break;
				
				case 6:
					script6 = Target6.GetComponent<GlobalScript_6>();
					break;

				case 7:
					script7 = Target7.GetComponent<GlobalScript_7>();
					break;

				case 8:
					script8 = Target8.GetComponent<GlobalScript_8>();
					break;

				case 9:
					script9 = Target9.GetComponent<GlobalScript_9>();
					break;

				case 10:
					script10 = Target10.GetComponent<GlobalScript_10>();
					break;

				case 11:
					script11 = Target11.GetComponent<GlobalScript_11>();
					break;

				case 12:
					script12 = Target12.GetComponent<GlobalScript_12>();
					break;

				case 13:
					script13 = Target13.GetComponent<GlobalScript_13>();
					break;

				case 14:
					script14 = Target14.GetComponent<GlobalScript_14>();
					break;

				case 15:
					script15 = Target15.GetComponent<GlobalScript_15>();
					break;

				case 16:
					script16 = Target16.GetComponent<GlobalScript_16>();
					break;

				case 17:
					script17 = Target17.GetComponent<GlobalScript_17>();
					break;

				case 18:
					script18 = Target18.GetComponent<GlobalScript_18>();
					break;

				case 19:
					script19 = Target19.GetComponent<GlobalScript_19>();
					break;

				case 20:
					script20 = Target20.GetComponent<GlobalScript_20>();
					break;

				case 21:
					script21 = Target21.GetComponent<GlobalScript_21>();
					break;

				case 22:
					script22 = Target22.GetComponent<GlobalScript_22>();
					break;

				case 23:
					script23 = Target23.GetComponent<GlobalScript_23>();
					break;

				case 24:
					script24 = Target24.GetComponent<GlobalScript_24>();
					break;

				case 25:
					script25 = Target25.GetComponent<GlobalScript_25>();
					break;

				case 26:
					script26 = Target26.GetComponent<GlobalScript_26>();
					break;

				case 27:
					script27 = Target27.GetComponent<GlobalScript_27>();
					break;

				case 28:
					script28 = Target28.GetComponent<GlobalScript_28>();
					break;

				case 29:
					script29 = Target29.GetComponent<GlobalScript_29>();
					break;

				case 30:
					script30 = Target30.GetComponent<GlobalScript_30>();
					break;

				case 31:
					script31 = Target31.GetComponent<GlobalScript_31>();
					break;

				case 32:
					script32 = Target32.GetComponent<GlobalScript_32>();
					break;

				case 33:
					script33 = Target33.GetComponent<GlobalScript_33>();
					break;

				case 34:
					script34 = Target34.GetComponent<GlobalScript_34>();
					break;

				case 35:
					script35 = Target35.GetComponent<GlobalScript_35>();
					break;

				case 36:
					script36 = Target36.GetComponent<GlobalScript_36>();
					break;

				case 37:
					script37 = Target37.GetComponent<GlobalScript_37>();
					break;

				case 38:
					script38 = Target38.GetComponent<GlobalScript_38>();
					break;

				case 39:
					script39 = Target39.GetComponent<GlobalScript_39>();
					break;

				case 40:
					script40 = Target40.GetComponent<GlobalScript_40>();
					break;

				case 41:
					script41 = Target41.GetComponent<GlobalScript_41>();
					break;

				case 42:
					script42 = Target42.GetComponent<GlobalScript_42>();
					break;

				case 43:
					script43 = Target43.GetComponent<GlobalScript_43>();
					break;

				case 44:
					script44 = Target44.GetComponent<GlobalScript_44>();
					break;

				case 45:
					script45 = Target45.GetComponent<GlobalScript_45>();
					break;

				case 46:
					script46 = Target46.GetComponent<GlobalScript_46>();
					break;

				case 47:
					script47 = Target47.GetComponent<GlobalScript_47>();
					break;

				case 48:
					script48 = Target48.GetComponent<GlobalScript_48>();
					break;

				case 49:
					script49 = Target49.GetComponent<GlobalScript_49>();
					break;

				case 50:
					script50 = Target50.GetComponent<GlobalScript_50>();
					break;

			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Unity calls OnGUI for several GUI events per frame, and GetMouseButtonDown and
	/// GetMouseButtonUp stay true for the whole frame. Each call in that frame takes the same input
	/// branch, and both tag lookups repeat on every call.
	/// </summary>
	void OnGUI()
	{
		// help_onclick is read from the Help_ExitScript on this object, so both the tagged object
		// and its component must exist whenever OnGUI runs.
		GameObject GUI_event = GameObject.FindGameObjectWithTag ("GUI_event");
		Help_ExitScript help_exit = GUI_event.GetComponent<Help_ExitScript> ();				//help畫面腳本

		GameObject GUI_base = GameObject.FindGameObjectWithTag ("GUI_base");				//base畫面腳本
		BasebuttonScript base_script = GUI_base.GetComponent<BasebuttonScript> ();

		// If either flag is true, nothing is drawn and no joystick field changes, so JoyState,
		// MoveAngle, MoveLength and touchIn keep their last values while the help or photo screen
		// is up.
		if( help_exit.help_onclick == false && base_script.photo_Show == false)
		{																		//help與照片沒有顯示才能出現搖桿

			//負責判斷搖桿是static object還是dynamic object
			if(GetTrackerState())
			{
				//當tracker出現時,搖桿的image才會固定出現
				GUI.Label(JoyBgRect, string.Empty, JoyBgStyle);

				//當手指或滑鼠按下
				if (Input.GetMouseButtonDown(0)){
					
					//取得搖桿主體位置
					JoyMainMove = Input.mousePosition;

					//計算移動半徑
					MoveLength=Mathf.Sqrt((JoyMainMove.x-JoyCenter.x)*(JoyMainMove.x-JoyCenter.x)+(Screen.height-JoyMainMove.y-JoyCenter.y)*(Screen.height-JoyMainMove.y-JoyCenter.y));

					//判斷點下之後是否還在Joystick容許範圍之內
					if (MoveLength < MaxLength){

						//布林值為true
						touchIn = true;

						defaultAngle = false;

						//更新搖桿主體的移動
						JoyMainRect.x=JoyMainMove.x-JoyMainHalf.x;
						// Centres the knob on the pointer, with y flipped from screen to GUI
						// coordinates by Screen.height - y.
						JoyMainRect.y=Screen.height-JoyMainMove.y-JoyMainHalf.y;
						GUI.Label(JoyMainRect, string.Empty, JoyMainStyle);
						// The texture is changed after this Label call, so the pressed look
						// applies from the next Label call onward.
						JoyMainStyle.normal.background = JoyMainD;

						//計算位移值
						diffMoveLength.x=JoyMainMove.x-JoyCenter.x;
						diffMoveLength.y=Screen.height-JoyMainMove.y-JoyCenter.y;

						//算出位移角度
						MoveAtan=Mathf.Atan(diffMoveLength.y/diffMoveLength.x);
						// Converts radians to degrees; the raw value lies in -90 to 90, and the
						// branches below map it to 0 to 360.
						MoveAngle =  MoveAtan /Mathf.PI*180;

						// Signs are tested in this order, so on an axis the earlier branch wins.
						// Straight right lands in JoyState 4 with 360 - 0 = 360, straight below in
						// 4 with 270, straight above in 1 with 90, and straight left in 3 with
						// 180.
						if (diffMoveLength.x >=0 && diffMoveLength.y>=0)
						{
							JoyState = 4;
							// Lower right on screen: dx 30 and dy 30 give 45 degrees, so MoveAngle
							// becomes 360 - 45 = 315.
							MoveAngle = 360-MoveAngle;
						}
						
						else if (diffMoveLength.x <= 0 && diffMoveLength.y>=0)
						{
							JoyState = 3;
							// Lower left: dx -30 and dy 30 give -45 degrees, so MoveAngle becomes
							// 180 + 45 = 225.
							MoveAngle = 180+Mathf.Abs(MoveAngle);
						}
						
						else if (diffMoveLength.x >=0 && diffMoveLength.y<=0)
						{
							// Upper right: dx 30 and dy -30 give -45 degrees, so MoveAngle becomes
							// 45.
							MoveAngle = Mathf.Abs(MoveAngle);
							JoyState = 1;
						}
						
						else if (diffMoveLength.x <= 0 && diffMoveLength.y<=0)
						{	
							// Upper left: dx -30 and dy -30 give 45 degrees, so MoveAngle becomes
							// 180 - 45 = 135.
							MoveAngle =180-MoveAngle;
							JoyState = 2;
						}					
									
					}
							
					//判斷點下之後是否還在Joystick容許範圍之外，假如是，則更新JoyStickA和JoyStickD
					else{	
						//Reset Joystick
						ResetJoyStick();
						
					}			
				}
						
						
				//假如手指離開螢幕，一樣是要更新JoyStickA和JoyStickD
				else if (Input.GetMouseButtonUp(0)){
							
					// Release ends the drag and recentres the knob. This test comes before the
					// touchIn test, so a release frame is never handled as a drag frame.
					ResetJoyStick();										
								
				}
				//假如手指已經觸碰到Touchpad，而且從螢幕上已經移動至螢幕外，則呈現範圍內的投影在螢幕上
				//Touchpad運作的原理在於手指或滑鼠一觸摸到螢幕上
				else if (touchIn==true){
					//取得搖桿主體位置
					JoyMainMove = Input.mousePosition;
					
					//計算移動半徑
					MoveLength=Mathf.Sqrt((JoyMainMove.x-JoyCenter.x)*(JoyMainMove.x-JoyCenter.x)+(Screen.height-JoyMainMove.y-JoyCenter.y)*(Screen.height-JoyMainMove.y-JoyCenter.y));
					// Distance, offset and angle are computed as on a press, but recomputed on
					// every call while touchIn stays set, even after the pointer leaves the
					// MaxLength circle.
					diffMoveLength.x=JoyMainMove.x-JoyCenter.x;
					diffMoveLength.y=Screen.height-JoyMainMove.y-JoyCenter.y;
					
					MoveAtan=Mathf.Atan(diffMoveLength.y/diffMoveLength.x);
					MoveAngle =  MoveAtan /Mathf.PI*180;
					// touchIn is only cleared by ResetJoyStick or by the hidden-stick branch
					// below.
					touchIn = true;
					
					//判斷點下之後是否還在Joystick容許範圍之內
					if (MoveLength >MaxLength)
					{
						//x位移等於cos(角度),y位移等於 sin(角度) * 半徑
						overMoveLength.x = Mathf.Cos(MoveAtan) * MaxLength;
						// Atan stays within ±π/2, so the cosine is never negative and this vector
						// always points right of centre. The branches below negate it when dx is
						// negative.
						overMoveLength.y = Mathf.Sin(MoveAtan) * MaxLength;

						// Right of centre, the raw cosine and sine already point along the
						// pointer, so these branches leave the vector as it is.
						if (diffMoveLength.x >=0 && diffMoveLength.y>=0)
						{}
						
						else if (diffMoveLength.x <= 0 && diffMoveLength.y>=0)
						{
							// Example with MaxLength 87.5: dx -60 and dy 80 give Atan -53.13
							// degrees, cosine 0.6 and sine -0.8, so (52.5, -70). That flips to
							// (-52.5, 70), which points along (-60, 80).
							overMoveLength.x = -overMoveLength.x;
							overMoveLength.y = -overMoveLength.y;
						}
						
						else if (diffMoveLength.x >=0 && diffMoveLength.y<=0)
						{}
						
						else if (diffMoveLength.x <= 0 && diffMoveLength.y<=0)
						{	
							overMoveLength.x = -overMoveLength.x;
							overMoveLength.y = -overMoveLength.y;
						}

						//更新搖桿主體位置
						JoyMainRect.x = JoyCenter.x + overMoveLength.x - JoyMainHalf.x;
						// Places the knob on the MaxLength circle along the pointer direction. No
						// y flip is needed, since overMoveLength comes from diffMoveLength, which
						// is already in GUI coordinates.
						JoyMainRect.y = JoyCenter.y + overMoveLength.y - JoyMainHalf.y;
						GUI.Label(JoyMainRect, string.Empty, JoyMainStyle);
						JoyMainStyle.normal.background = JoyMainD;

						// Caps the reported length, so readers see at most MaxLength however far
						// the pointer is dragged.
						MoveLength = MaxLength;
					}					
					else{
						// Inside the radius, the knob follows the pointer exactly, as on a press.
						JoyMainRect.x=JoyMainMove.x-JoyMainHalf.x;
						JoyMainRect.y=Screen.height-JoyMainMove.y-JoyMainHalf.y;
						GUI.Label(JoyMainRect, string.Empty, JoyMainStyle);
						JoyMainStyle.normal.background = JoyMainD;

					}
					
					
					
					// Same quadrant mapping as the press branch. MoveAngle comes from the
					// unclamped pointer offset, which has the same direction as the clamped knob.
					if (diffMoveLength.x >=0 && diffMoveLength.y>=0)
					{
						JoyState = 4;
						MoveAngle = 360-MoveAngle;
					}
					
					else if (diffMoveLength.x <= 0 && diffMoveLength.y>=0)
					{
						JoyState = 3;
						MoveAngle = 180+Mathf.Abs(MoveAngle);
					}
					
					else if (diffMoveLength.x >=0 && diffMoveLength.y<=0)
					{
						JoyState = 1;
						MoveAngle = Mathf.Abs(MoveAngle);
					}
					
					else if (diffMoveLength.x <= 0 && diffMoveLength.y<=0)
					{	
						JoyState = 2;
						MoveAngle =180-MoveAngle;
					}				
						
				}					
				//當手指不在螢幕上時,更新JoyStickA和JoyStickD
				else
				{
					//Reset Joystick
					ResetJoyStick();
				}
	
			}

			else
			{

				// Istracking is set by GetTrackerState when IsShowing held for the object it
				// examined. The hide image therefore appears when GetTrackerState returns false
				// after that point, but not when IsShowing was false.
				if(Istracking)
				{
					GUI.Label(JoyHideRect, string.Empty, JoyHideStyle);
				}

				// Same reset as ResetJoyStick, except the knob is neither drawn nor given the idle
				// texture, so JoyMainStyle can keep JoyMainD until the stick shows again and
				// ResetJoyStick runs. JoyState and MoveAngle are left as they were.
				touchIn = false;
				MoveLength = 0;
				
				JoyMainRect.x = JoyCenter.x - JoyMainHalf.x;
				JoyMainRect.y = JoyCenter.y - JoyMainHalf.y;
			}
		}
	}

	//Reset Joystick
	void ResetJoyStick(){

		// Returns the stick to rest: clears touchIn, zeroes MoveLength, recentres and draws the
		// knob, then sets the idle texture, which applies from the next Label call. OnGUI calls
		// this on every idle pass, which is what keeps the knob drawn at the centre. JoyState,
		// MoveAngle and defaultAngle are left unchanged.
		touchIn = false;
		MoveLength = 0;
		
		JoyMainRect.x = JoyCenter.x - JoyMainHalf.x;
		JoyMainRect.y = JoyCenter.y - JoyMainHalf.y;
		GUI.Label(JoyMainRect, string.Empty, JoyMainStyle);
		JoyMainStyle.normal.background = JoyMainA;
	}

	//判斷所追蹤的tracker是否為靜態模型
	private bool GetTrackerState(){

		// Decides whether the stick is shown, visiting objects tagged Target in the order
		// FindGameObjectsWithTag returns them. An empty result gives false and leaves Istracking
		// unchanged from the last call.
		GameObject[] objs = GameObject.FindGameObjectsWithTag ("Target");

		// IsShowing takes nothing from t, and every path after it returns. The first object for
		// which it is true settles the result, and each object before it sets Istracking false.
		foreach (GameObject t in objs) {
			
			// Each Target-tagged object needs a DefaultTrackableEventHandler on itself or a child,
			// because its pageID is read once IsShowing is true.
			Vuforia.DefaultTrackableEventHandler trackerScript = t.GetComponentInChildren<Vuforia.DefaultTrackableEventHandler>();

			if(checkMarkerScript.IsShowing())
			{
				// Stays true for the rest of this call, whether true or false is returned below.
				Istracking = true;

				// pageID picks which numbered Target and script to test. A value outside 1 to 50
				// matches no case and goes straight to the clip checks below.
				switch(trackerScript.pageID)
				{

					case 1:
						// Returns true early only if this script's PlayIndex is 0 or 1 and Target1
						// is playing wait or walk. This early return skips the clip checks, so
						// clips on other Targets cannot hide the stick here. Cases 2 to 50 follow
						// the same pattern with their own number.
						if(script1.PlayIndex == 0 || script1.PlayIndex == 1)
						{
							if(Target1.transform.animation.IsPlaying("wait") || Target1.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						// Otherwise falls through to the scan over all fifty Targets.
						break;

					case 2:
						if(script2.PlayIndex == 0 || script2.PlayIndex == 1)
						{
							if(Target2.transform.animation.IsPlaying("wait") || Target2.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 3:
						if(script3.PlayIndex == 0 || script3.PlayIndex == 1)
						{
							if(Target3.transform.animation.IsPlaying("wait") || Target3.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 4:
						if(script4.PlayIndex == 0 || script4.PlayIndex == 1)
						{
							if(Target4.transform.animation.IsPlaying("wait") || Target4.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 5:
						if(script5.PlayIndex == 0 || script5.PlayIndex == 1)
						{
							if(Target5.transform.animation.IsPlaying("wait") || Target5.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 6:
						if(script6.PlayIndex == 0 || script6.PlayIndex == 1)
						{
							if(Target6.transform.animation.IsPlaying("wait") || Target6.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 7:
						if(script7.PlayIndex == 0 || script7.PlayIndex == 1)
						{
							if(Target7.transform.animation.IsPlaying("wait") || Target7.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 8:
						if(script8.PlayIndex == 0 || script8.PlayIndex == 1)
						{
							if(Target8.transform.animation.IsPlaying("wait") || Target8.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 9:
						if(script9.PlayIndex == 0 || script9.PlayIndex == 1)
						{
							if(Target9.transform.animation.IsPlaying("wait") || Target9.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 10:
						if(script10.PlayIndex == 0 || script10.PlayIndex == 1)
						{
							if(Target10.transform.animation.IsPlaying("wait") || Target10.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 11:
						if(script11.PlayIndex == 0 || script11.PlayIndex == 1)
						{
							if(Target11.transform.animation.IsPlaying("wait") || Target11.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 12:
						if(script12.PlayIndex == 0 || script12.PlayIndex == 1)
						{
							if(Target12.transform.animation.IsPlaying("wait") || Target12.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 13:
						if(script13.PlayIndex == 0 || script13.PlayIndex == 1)
						{
							if(Target13.transform.animation.IsPlaying("wait") || Target13.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 14:
						if(script14.PlayIndex == 0 || script14.PlayIndex == 1)
						{
							if(Target14.transform.animation.IsPlaying("wait") || Target14.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 15:
						if(script15.PlayIndex == 0 || script15.PlayIndex == 1)
						{
							if(Target15.transform.animation.IsPlaying("wait") || Target15.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 16:
						if(script16.PlayIndex == 0 || script16.PlayIndex == 1)
						{
							if(Target16.transform.animation.IsPlaying("wait") || Target16.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 17:
						if(script17.PlayIndex == 0 || script17.PlayIndex == 1)
						{
							if(Target17.transform.animation.IsPlaying("wait") || Target17.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 18:
						if(script18.PlayIndex == 0 || script18.PlayIndex == 1)
						{
							if(Target18.transform.animation.IsPlaying("wait") || Target18.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 19:
						if(script19.PlayIndex == 0 || script19.PlayIndex == 1)
						{
							if(Target19.transform.animation.IsPlaying("wait") || Target19.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 20:
						if(script20.PlayIndex == 0 || script20.PlayIndex == 1)
						{
							if(Target20.transform.animation.IsPlaying("wait") || Target20.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 21:
						if(script21.PlayIndex == 0 || script21.PlayIndex == 1)
						{
							if(Target21.transform.animation.IsPlaying("wait") || Target21.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 22:
						if(script22.PlayIndex == 0 || script22.PlayIndex == 1)
						{
							if(Target22.transform.animation.IsPlaying("wait") || Target22.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 23:
						if(script23.PlayIndex == 0 || script23.PlayIndex == 1)
						{
							if(Target23.transform.animation.IsPlaying("wait") || Target23.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 24:
						if(script24.PlayIndex == 0 || script24.PlayIndex == 1)
						{
							if(Target24.transform.animation.IsPlaying("wait") || Target24.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 25:
						if(script25.PlayIndex == 0 || script25.PlayIndex == 1)
						{
							if(Target25.transform.animation.IsPlaying("wait") || Target25.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 26:
						if(script26.PlayIndex == 0 || script26.PlayIndex == 1)
						{
							if(Target26.transform.animation.IsPlaying("wait") || Target26.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 27:
						if(script27.PlayIndex == 0 || script27.PlayIndex == 1)
						{
							if(Target27.transform.animation.IsPlaying("wait") || Target27.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 28:
						if(script28.PlayIndex == 0 || script28.PlayIndex == 1)
						{
							if(Target28.transform.animation.IsPlaying("wait") || Target28.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 29:
						if(script29.PlayIndex == 0 || script29.PlayIndex == 1)
						{
							if(Target29.transform.animation.IsPlaying("wait") || Target29.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 30:
						if(script30.PlayIndex == 0 || script30.PlayIndex == 1)
						{
							if(Target30.transform.animation.IsPlaying("wait") || Target30.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 31:
						if(script31.PlayIndex == 0 || script31.PlayIndex == 1)
						{
							if(Target31.transform.animation.IsPlaying("wait") || Target31.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 32:
						if(script32.PlayIndex == 0 || script32.PlayIndex == 1)
						{
							if(Target32.transform.animation.IsPlaying("wait") || Target32.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 33:
						if(script33.PlayIndex == 0 || script33.PlayIndex == 1)
						{
							if(Target33.transform.animation.IsPlaying("wait") || Target33.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 34:
						if(script34.PlayIndex == 0 || script34.PlayIndex == 1)
						{
							if(Target34.transform.animation.IsPlaying("wait") || Target34.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 35:
						if(script35.PlayIndex == 0 || script35.PlayIndex == 1)
						{
							if(Target35.transform.animation.IsPlaying("wait") || Target35.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 36:
						if(script36.PlayIndex == 0 || script36.PlayIndex == 1)
						{
							if(Target36.transform.animation.IsPlaying("wait") || Target36.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 37:
						if(script37.PlayIndex == 0 || script37.PlayIndex == 1)
						{
							if(Target37.transform.animation.IsPlaying("wait") || Target37.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 38:
						if(script38.PlayIndex == 0 || script38.PlayIndex == 1)
						{
							if(Target38.transform.animation.IsPlaying("wait") || Target38.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 39:
						if(script39.PlayIndex == 0 || script39.PlayIndex == 1)
						{
							if(Target39.transform.animation.IsPlaying("wait") || Target39.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 40:
						if(script40.PlayIndex == 0 || script40.PlayIndex == 1)
						{
							if(Target40.transform.animation.IsPlaying("wait") || Target40.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 41:
						if(script41.PlayIndex == 0 || script41.PlayIndex == 1)
						{
							if(Target41.transform.animation.IsPlaying("wait") || Target41.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 42:
						if(script42.PlayIndex == 0 || script42.PlayIndex == 1)
						{
							if(Target42.transform.animation.IsPlaying("wait") || Target42.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 43:
						if(script43.PlayIndex == 0 || script43.PlayIndex == 1)
						{
							if(Target43.transform.animation.IsPlaying("wait") || Target43.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 44:
						if(script44.PlayIndex == 0 || script44.PlayIndex == 1)
						{
							if(Target44.transform.animation.IsPlaying("wait") || Target44.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 45:
						if(script45.PlayIndex == 0 || script45.PlayIndex == 1)
						{
							if(Target45.transform.animation.IsPlaying("wait") || Target45.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 46:
						if(script46.PlayIndex == 0 || script46.PlayIndex == 1)
						{
							if(Target46.transform.animation.IsPlaying("wait") || Target46.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 47:
						if(script47.PlayIndex == 0 || script47.PlayIndex == 1)
						{
							if(Target47.transform.animation.IsPlaying("wait") || Target47.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 48:
						if(script48.PlayIndex == 0 || script48.PlayIndex == 1)
						{
							if(Target48.transform.animation.IsPlaying("wait") || Target48.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 49:
						if(script49.PlayIndex == 0 || script49.PlayIndex == 1)
						{
							if(Target49.transform.animation.IsPlaying("wait") || Target49.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

					case 50:
						if(script50.PlayIndex == 0 || script50.PlayIndex ==1)
						{
							if(Target50.transform.animation.IsPlaying("wait") || Target50.transform.animation.IsPlaying("walk"))
							{
								return true;
							}
						}
						break;

				}


				// Any Target playing one of its listed clips hides the stick, not only the one
				// pageID chose. Targets 1 to 20 are checked for enter, roar and eat.
				if(Target1.transform.animation.IsPlaying("enter") || Target1.transform.animation.IsPlaying("roar") || Target1.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target2.transform.animation.IsPlaying("enter") || Target2.transform.animation.IsPlaying("roar") || Target2.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target3.transform.animation.IsPlaying("enter") || Target3.transform.animation.IsPlaying("roar") || Target3.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target4.transform.animation.IsPlaying("enter") || Target4.transform.animation.IsPlaying("roar") || Target4.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target5.transform.animation.IsPlaying("enter") || Target5.transform.animation.IsPlaying("roar") || Target5.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target6.transform.animation.IsPlaying("enter") || Target6.transform.animation.IsPlaying("roar") || Target6.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target7.transform.animation.IsPlaying("enter") || Target7.transform.animation.IsPlaying("roar") || Target7.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target8.transform.animation.IsPlaying("enter") || Target8.transform.animation.IsPlaying("roar") || Target8.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target9.transform.animation.IsPlaying("enter") || Target9.transform.animation.IsPlaying("roar") || Target9.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target10.transform.animation.IsPlaying("enter") || Target10.transform.animation.IsPlaying("roar") || Target10.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target11.transform.animation.IsPlaying("enter") || Target11.transform.animation.IsPlaying("roar") || Target11.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target12.transform.animation.IsPlaying("enter") || Target12.transform.animation.IsPlaying("roar") || Target12.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target13.transform.animation.IsPlaying("enter") || Target13.transform.animation.IsPlaying("roar") || Target13.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target14.transform.animation.IsPlaying("enter") || Target14.transform.animation.IsPlaying("roar") || Target14.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target15.transform.animation.IsPlaying("enter") || Target15.transform.animation.IsPlaying("roar") || Target15.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target16.transform.animation.IsPlaying("enter") || Target16.transform.animation.IsPlaying("roar") || Target16.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target17.transform.animation.IsPlaying("enter") || Target17.transform.animation.IsPlaying("roar") || Target17.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target18.transform.animation.IsPlaying("enter") || Target18.transform.animation.IsPlaying("roar") || Target18.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target19.transform.animation.IsPlaying("enter") || Target19.transform.animation.IsPlaying("roar") || Target19.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target20.transform.animation.IsPlaying("enter") || Target20.transform.animation.IsPlaying("roar") || Target20.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				// Targets 21 to 30 are checked for enter, size and eat.
				if(Target21.transform.animation.IsPlaying("enter") || Target21.transform.animation.IsPlaying("size") || Target21.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target22.transform.animation.IsPlaying("enter") || Target22.transform.animation.IsPlaying("size") || Target22.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target23.transform.animation.IsPlaying("enter") || Target23.transform.animation.IsPlaying("size") || Target23.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target24.transform.animation.IsPlaying("enter") || Target24.transform.animation.IsPlaying("size") || Target24.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target25.transform.animation.IsPlaying("enter") || Target25.transform.animation.IsPlaying("size") || Target25.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target26.transform.animation.IsPlaying("enter") || Target26.transform.animation.IsPlaying("size") || Target26.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target27.transform.animation.IsPlaying("enter") || Target27.transform.animation.IsPlaying("size") || Target27.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target28.transform.animation.IsPlaying("enter") || Target28.transform.animation.IsPlaying("size") || Target28.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target29.transform.animation.IsPlaying("enter") || Target29.transform.animation.IsPlaying("size") || Target29.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target30.transform.animation.IsPlaying("enter") || Target30.transform.animation.IsPlaying("size") || Target30.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				// Targets 31 to 40 are checked for enter and roar only.
				if(Target31.transform.animation.IsPlaying("enter") || Target31.transform.animation.IsPlaying("roar"))
				{
					return false;
				}
				if(Target32.transform.animation.IsPlaying("enter") || Target32.transform.animation.IsPlaying("roar"))
				{
					return false;
				}
				if(Target33.transform.animation.IsPlaying("enter") || Target33.transform.animation.IsPlaying("roar"))
				{
					return false;
				}
				if(Target34.transform.animation.IsPlaying("enter") || Target34.transform.animation.IsPlaying("roar"))
				{
					return false;
				}
				if(Target35.transform.animation.IsPlaying("enter") || Target35.transform.animation.IsPlaying("roar"))
				{
					return false;
				}
				if(Target36.transform.animation.IsPlaying("enter") || Target36.transform.animation.IsPlaying("roar"))
				{
					return false;
				}
				if(Target37.transform.animation.IsPlaying("enter") || Target37.transform.animation.IsPlaying("roar"))
				{
					return false;
				}
				if(Target38.transform.animation.IsPlaying("enter") || Target38.transform.animation.IsPlaying("roar"))
				{
					return false;
				}
				if(Target39.transform.animation.IsPlaying("enter") || Target39.transform.animation.IsPlaying("roar"))
				{
					return false;
				}
				if(Target40.transform.animation.IsPlaying("enter") || Target40.transform.animation.IsPlaying("roar"))
				{
					return false;
				}
				// Targets 41 to 50 are checked for enter and eat only.
				if(Target41.transform.animation.IsPlaying("enter") || Target41.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target42.transform.animation.IsPlaying("enter") || Target42.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target43.transform.animation.IsPlaying("enter") || Target43.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target44.transform.animation.IsPlaying("enter") || Target44.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target45.transform.animation.IsPlaying("enter") || Target45.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target46.transform.animation.IsPlaying("enter") || Target46.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target47.transform.animation.IsPlaying("enter") || Target47.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target48.transform.animation.IsPlaying("enter") || Target48.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target49.transform.animation.IsPlaying("enter") || Target49.transform.animation.IsPlaying("eat"))
				{
					return false;
				}
				if(Target50.transform.animation.IsPlaying("enter") || Target50.transform.animation.IsPlaying("eat"))
				{
					return false;
				}

							
				// No listed clip is playing on any Target, so the stick shows even when the chosen
				// Target failed the PlayIndex or wait and walk test.
				return true;
			}

			// Reached only when IsShowing was false for this object; the loop then moves on to the
			// next one.
			Istracking = false;
		}

		// Reached when the array is empty or IsShowing was false for every object.
		return false;

		
	}
}
