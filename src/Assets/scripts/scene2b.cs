/*
 * Builds and runs a scrollable menu of puzzle-pack buttons and sends the player to the puzzle
 * scene with the chosen pack's settings in Globals. Start reads each pack's saved records to count
 * solved puzzles, calls CheckUnlocked to pick the label text for each paid pack, then clones the
 * knop template into a vertical column of colored, labeled buttons. Update turns mouse or touch
 * input into three actions: dragging the camera along that column, a flick that keeps it moving
 * and slowing down, and taps on buttons. A tap on a pack either loads the next scene or starts a
 * purchase. The p4 to p13 and unlockall methods store the unlock keys in PlayerPrefs and relabel
 * the matching buttons by finding them by name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class scene2b : MonoBehaviour
{
	public GameObject knop;
	public GameObject eentje_achtergrond;
	public GameObject facebookbordje;
	public GameObject tegeltje;
	public GameObject label;
	public GameObject vinger;
	public GameObject selectpuzzellabel;
	public GameObject balkboven;
	public GameObject balkonder;
	public GameObject knoppen;
	public AudioClip klikknop;
	public AudioClip klikknopmenu;
	public AudioClip kliktegel;
	
	public Material mat1;
	public Material mat2;
	public Material mat3;
	public Material mat4;
	public Material mat5;
	public Material mat6;
	public Material mat7;
	public Material mat8;
	public Material mat9;
	public Material mat10;
	public Material mat11;
	public Material mat12;
	public Material mat13;
	public Material mat14;
	
	/// <summary>
	/// Button labels in the order they appear. From str4 on they start as the locked text with a
	/// price suffix and are swapped for the matching b text once that pack is unlocked.
	/// </summary>
	private string str1;
	private string str2;
	private string str3;
	private string str4;
	private string str5;
	private string str6;
	private string str7;
	private string str8;
	private string str9;
	private string str10;
	private string str11;
	private string str12;
	private string str13;
	private string str14;
	
	/// <summary>
	/// Unlocked label text for packs 4 to 13. Start appends the solved count to these, so an
	/// unlocked button shows the same progress text as the free packs.
	/// </summary>
	private string str4b;
	private string str5b;
	private string str6b;
	private string str7b;
	private string str8b;
	private string str9b;
	private string str10b;
	private string str11b;
	private string str12b;
	private string str13b;
	private string str14b;
	
	/// <summary>
	/// Name of the scene a pack tap loads, chosen in Start from Globals.mode.
	/// </summary>
	private string sc;
	
	/// <summary>
	/// True when every paid pack key is stored or the unlockall key exists. It decides between the
	/// 13-button layout and the 14-button layout that includes the unlock-all button.
	/// </summary>
	private bool unlockedall;
	
	private GameObject clone;
	private GameObject clonetegeltje;
	private GameObject clonelabel;
	private tk2dTextMesh labeltext;
	
	private Vector3 scale;
	
	private	float width;
	private float height;
	
	private int aantaltegeltjes;
	private int teller;
	
	private bool leftapp;
	
	
	private List <GameObject> tegeltjeslijst = new List<GameObject>();
	
	private List <Material> materiaallijst = new List<Material>();
	
	/// <summary>
	/// Button tint per column position, indexed by loop counter i in Start.
	/// </summary>
	private Color[] colortabel= new Color[16];
	
	/// <summary>
	/// Raycast result from the latest press. MouseDrag, MouseUp and the release branch in Update
	/// all read its collider, so they only run after a press that hit something.
	/// </summary>
	private RaycastHit hit;
	private Ray ray;
	private Vector3 pos;
	
	/// <summary>
	/// World point of the finger used as the drag reference. MouseDrag keeps its y fixed so that
	/// moving the camera does not count as finger movement.
	/// </summary>
	private Vector3 mousepos;
	private Vector3 newmousepos;
	
	/// <summary>
	/// Set when a press hits anything outside the knoppen layer. While it is set the column follows
	/// the finger and the flick animation is paused.
	/// </summary>
	private bool touch;
	/// <summary>
	/// Set when a press hits a knoppen-layer button. On release, that button's action runs by name,
	/// wherever the finger was lifted.
	/// </summary>
	private bool touchknop;
	/// <summary>
	/// True while a flick carries the camera on after release.
	/// </summary>
	private bool scroll;
	
	/// <summary>
	/// Flick speed in world units per second. MouseUp sets it from the last drag step and Update
	/// lowers it by 15 per second.
	/// </summary>
	private float scrollsnelheid =20;
	
	/// <summary>
	/// Last frame's finger movement in world y. Its sign picks the flick direction and its size
	/// sets the flick speed.
	/// </summary>
	private float dy;
	
	/// <summary>
	/// Camera y limits of the column. Camera y of -1.4 shows the top of the list and -7.2 shows the
	/// bottom.
	/// </summary>
	private float bovenscrollgrens;
	private float onderscrollgrens;
	
	/// <summary>
	/// True while the first-run animation slides the camera from the bottom of the list to the top.
	/// </summary>
	private bool introscroll;
	
	
	/// <summary>
	/// Camera position at press time. MouseUp compares against it to tell a tap from a drag.
	/// </summary>
	private Vector3 startposcamera;
	
	private bool leftApp;
	
	void Start ()
	{
		// Lego mode loads a different next scene. Every pack tap uses this value.
		if(Globals.mode == "lego") sc = "Scene3b2";
				else sc ="Scene3b";
		// Twice the world x and y of the top-right screen corner. This equals the visible world
		// size only when the camera is centered on the origin.
		width = Camera.main.ScreenToWorldPoint(new Vector2 (Screen.width, Screen.height)).x;
		height = Camera.main.ScreenToWorldPoint(new Vector2 (Screen.width, Screen.height)).y;
		width = width * 2;
		height = height * 2;
		 
		Globals.lockedpack = false;
		
		Globals.scherm = 0;
		
		// With the first button at y=1 and each next one 0.92 lower, these limits set how far the
		// camera can travel over the list.
		bovenscrollgrens = -1.4f;
		onderscrollgrens = -7.2f;
		
		// Only the last value written to each index counts. Indices 8, 9 and 11 are not written
		// again below, so they keep these first values.
		colortabel[0] = new Color (0.43f, 0.92f, 1, 1);
		colortabel[1] = new Color (1, 1, 0, 1);
		colortabel[2] = new Color (0.03f, 0.78f, 0.22f, 1);
		colortabel[3] = new Color (1, 0.24f, 0.24f, 1);
		colortabel[4] = new Color (0.81f, 0.03f, 0.58f, 1);
		colortabel[5] = new Color (0.25f, 0.14f, 0.64f, 1);
		colortabel[6] = new Color (0.39f, 0.34f, 0.34f, 1);
		colortabel[7] = new Color (0.88f, 0.66f, 0.46f, 1);
		colortabel[8] = new Color (0.81f, 0.78f, 1, 1);
		colortabel[9] = new Color (0.46f, 0.57f, 0.27f, 1);
		colortabel[10] = new Color (0.03f, 0.22f, 0.36f, 1);
		colortabel[11] = new Color (0.42f, 0.82f, 0.8f, 1);
		colortabel[12] = new Color (0.47f, 0.17f, 0.09f, 1);
		colortabel[13] = new Color (1, 1, 1, 1);
		colortabel[14] = new Color (0.50f, 0.61f, 0.75f, 1);
		colortabel[15] = new Color (1, 1, 0.73f, 1);
		
		
		// These overwrite most entries of the table above. For example, index 1 is written six
		// times and ends as (1, 0.65, 0).
		colortabel[0] = new Color (0, 0, 1, 1);
		colortabel[0] = new Color (0.03f, 0.47f, 0.89f, 1);
		colortabel[1] = new Color (1, 1, 0, 1);
		colortabel[1] = new Color (1, 1, 1, 1);
		colortabel[1] = new Color (1, 0.24f, 0.24f, 1);
		colortabel[1] = new Color (1, 1, 0.73f, 1);
		colortabel[1] = new Color (1, 0.62f, 0.10f, 1);
		colortabel[1] = new Color (1, 0.82f, 0.35f, 1);
		colortabel[1] = new Color (1, 0.65f, 0f, 1);
		colortabel[2] = new Color (0, 1, 0, 1);
		colortabel[2] = new Color (0.03f, 0.78f, 0.22f, 1);
		colortabel[3] = new Color (1, 0, 0, 1);
		colortabel[3] = new Color (1, 1, 0, 1);
		colortabel[4] = new Color (1, 0, 1, 1);
		colortabel[7] = new Color (0.43f, 0.92f, 1, 1);
		colortabel[5] = new Color (1, 0.24f, 0.24f, 1);
		colortabel[7] = new Color (0.43f, 0.92f, 1, 1);
		colortabel[7] = new Color (0.43f, 0.46f, 1, 1);
		colortabel[6] = new Color (1, 1, 1, 1);
		colortabel[12] = new Color (0.88f, 0.66f, 0.46f, 1);
		colortabel[14] = new Color (0.39f, 0.34f, 0.34f, 1);
		colortabel[13] = new Color (0.25f, 0.14f, 0.64f, 1);
		colortabel[10] = new Color (1, 1, 0.73f, 1);
		colortabel[15] = new Color (0.47f, 0.17f, 0.09f, 1);
		
		
		// The first three packs have no price text because they are always playable.
		str1 ="5X5 TO 9X9";
		str2 ="7X7 MANIAC!";
		str3 ="8X8 MANIAC!";
		str4 ="9X9 MANIAC!     0.99 EUR";
		str5 ="5X5 TO 9X9      0.99 EUR";
		str6 ="5X5 TO 9X9      0.99 EUR";
		str7 ="10X10 MANIAC!   0.99 EUR";
		str8 ="11X11 MANIAC!   0.99 EUR";
		str9 ="12X12 MANIAC!   0.99 EUR";
		str10 ="7X7 TO 12X12   0.99 EUR";
		str11 ="5X5 TO 6X5 KIDS 0.99 EUR";
		str12 ="10X10 TO 14X14 0.99 EUR";
		str13 ="10X10 TO 14X14 0.99 EUR";
		
		str4b ="9X9 MANIAC!";
		str5b ="5X5 TO 9X9";
		str6b ="5X5 TO 9X9";
		str7b ="10X10 MANIAC!";
		str8b ="11X11 MANIAC!";
		str9b ="12X12 MANIAC!";
		str10b ="7X7 TO 12X12";
		str11b ="5X5 TO 6X5 KIDS";
		str12b ="10X10 TO 14X14";
		str13b ="10X10 TO 14X14";
		
	
		
		
		

		
		int aantalsolved = 0;
		string sstr = null;
		// Reads each pack's saved records and counts the entries above zero among the first 200 as
		// solved. Index 0 reads "records1" and appends to str1, index 3 appends to str4b, and so
		// on up to str13b. Index 13 reads "records14", but none of the checks below match it.
		for( int packnummer = 0; packnummer < 14; packnummer++)
		{

		    sstr = "records" + (packnummer + 1).ToString();
		    // The records array is requested with default 0 and size 1000. The counting loop below
		    // reads indices 0 to 199, so it relies on the array having at least 200 entries.
		    Globals.records = PlayerPrefsX.GetIntArray(sstr, 0, 1000);

		    aantalsolved = 0;
		
		    for( int k = 0; k < 200; k++)
		    {
		        if(Globals.records[k] > 0) aantalsolved++;
		    }
		
		    // The padding widths and totals differ per pack so the label lines up. Example: 37
		    // solved in pack 1 gives "5X5 TO 9X9       37/180".
		    if(packnummer + 1 == 1) str1 = str1 + "       " + aantalsolved + "/180";
		    if(packnummer + 1 == 2) str2 = str2 + "      " + aantalsolved + "/144";
		    if(packnummer + 1 == 3) str3 = str3 + "      " + aantalsolved + "/144";
		    if(packnummer + 1 == 4) str4b = str4b + "      " + aantalsolved + "/144";
		    if(packnummer + 1 == 5) str5b = str5b + "       " + aantalsolved + "/180";
		    if(packnummer + 1 == 6) str6b = str6b + "       " + aantalsolved + "/180";
		    if(packnummer + 1 == 7) str7b = str7b + "   " + aantalsolved + "/144";
		    if(packnummer + 1 == 8) str8b = str8b + "   " + aantalsolved + "/144";
		    if(packnummer + 1 == 9) str9b = str9b + "   " + aantalsolved + "/144";
		    if(packnummer + 1 == 10) str10b = str10b + "     " + aantalsolved + "/108";
		    if(packnummer + 1 == 11) str11b = str11b + "  " + aantalsolved + "/144";
		    if(packnummer + 1 == 12) str12b = str12b + "  " + aantalsolved + "/180";
		    if(packnummer + 1 == 13) str13b = str13b + "  " + aantalsolved + "/180";
		 }
		

		
		
		// Must run after the counts are appended to the b strings. It copies those strings into
		// str4 to str13 for unlocked packs and sets unlockedall.
		CheckUnlocked();
		
		// Position of the first button. The loops lower y by 0.92 per button, so with 14 buttons
		// the last one sits at 1 - 13*0.92 = -10.96.
		pos= new Vector3(0, 1, 15);
		

		int j = 0;
		
		tk2dTextMesh tm = null;
	
		// When everything is unlocked, 13 pack buttons are built with no unlock-all entry. Button
		// i gets the name pack(i+1), the label str(i+1) and the tint colortabel[i].
		if(unlockedall)
		{
			
			
		for (int i = 0; i < 13; i++) 
		 	{
				
	
				clone = (GameObject)Instantiate(knop,pos,knop.transform.rotation);
				clone.gameObject.name = "pack" + (j + 1).ToString();
				clone.GetComponent<tk2dSprite>().color = colortabel[i % 15];
				clone.SetActive(true);
				j++;
				
				// Each button clone must have a child named "label" with a tk2dTextMesh. Text
				// changes only show after Commit.
				tm = (tk2dTextMesh)clone.transform.FindChild("label").GetComponent(typeof(tk2dTextMesh));
				if(i+1 == 1) tm.text = str1;
					if(i+1 == 2) tm.text = str2;
					if(i+1 == 3) tm.text = str3;
					if(i+1 == 4) tm.text = str4;
					if(i+1 == 5) tm.text = str5;
					if(i+1 == 6) tm.text = str6;
					if(i+1 == 7) tm.text = str7;
					if(i+1 == 8) tm.text = str8;
					if(i+1 == 9) tm.text = str9;
					if(i+1 == 10) tm.text = str10;
					if(i+1 == 11) tm.text = str11;
					if(i+1 == 12) tm.text = str12;
					
					if(i+1 == 13) tm.text = str13;
			

				
				tm.Commit();
				pos.y -= (0.92f);
		 	}
		}
		
		// In the locked layout the fourth slot becomes the unlock-all button and every later pack
		// moves down one slot. Pack N then uses tint colortabel[N] instead of colortabel[N-1].
		if(!unlockedall)
		{
		for (int i = 0; i < 14; i++) 
		 	{
				
	
				clone = (GameObject)Instantiate(knop,pos,knop.transform.rotation);
				clone.gameObject.name = "pack" + (j + 1).ToString();
				clone.GetComponent<tk2dSprite>().color = colortabel[i % 15];
				clone.SetActive(true);
				j++;
				
				tm = (tk2dTextMesh)clone.transform.FindChild("label").GetComponent(typeof(tk2dTextMesh));
			if(i+1 == 1) tm.text = str1;
					if(i+1 == 2) tm.text = str2;
					if(i+1 == 3) tm.text = str3;
					
					if(i+1 == 4)
					{
						
						tm.text = "UNLOCK ALL!      3.79 EUR";
						if(unlockedall)
						{
						
							tm.text = "ALL PACKS UNLOCKED!";			
							clone.collider.enabled = false;
						}
				
						clone.gameObject.name = "unlockall";
						// Undoes the increment above so the next clone is still named pack4.
						// Example: at i=3, j goes from 3 to 4 and back to 3, and at i=4 the clone
						// is named "pack4" and gets str4.
						j--;
						
					
					}
					
					// The slot index is one ahead of the pack number here because of the
					// unlock-all slot. Slot 5 shows str4 and slot 14 shows str13.
					if(i+1 == 5) tm.text = str4;
					if(i+1 == 6) tm.text = str5;
					if(i+1 == 7) tm.text = str6;
					if(i+1 == 8) tm.text = str7;
					if(i+1 == 9) tm.text = str8;
					if(i+1 == 10) tm.text = str9;
					if(i+1 == 11) tm.text = str10;
					if(i+1 == 12) tm.text = str11;
					if(i+1 == 13) tm.text = str12;
					if(i+1 == 14) tm.text = str13;
			
				
				tm.Commit();
		
				pos.y -= (0.92f);
		 	}
		 }
		
		// Runs only on the first launch that reaches this scene. The camera jumps to the bottom of
		// the list, the vinger hint is shown, and Update then slides the camera back up.
		if(!PlayerPrefs.HasKey("introscroll"))
		{
		
		     PlayerPrefs.SetInt("introscroll", 1);
		
		     float s = onderscrollgrens;
		     Vector3 temp = Camera.main.transform.position;
		     temp.y = s;
		     Camera.main.transform.position = temp;
		     introscroll = true;
		
		     vinger.SetActive(true);
		
		}

		
		// Launch counter stored in PlayerPrefs. It starts at 10 when nothing is saved, so the
		// first visit stores 11.
		Globals.opstartaantal = PlayerPrefs.GetInt("opstartaantal", 10);
		
		Globals.opstartaantal++;
		PlayerPrefs.SetInt("opstartaantal", Globals.opstartaantal);
		
		
		
	}


	void Update ()
	{
	    
		
		// Shared target position for the intro slide and the flick. The same name is reused for
		// the pointer's world position further down.
		Vector3 pos = new Vector3();
		// Moves the camera at 8 units per second toward the top limit and stops once it gets there
		// exactly. The 5.8-unit trip from -7.2 takes about 0.73 seconds.
		if(introscroll)
		{
			pos = new Vector3(0, bovenscrollgrens, 0);
			Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, pos, Time.deltaTime * 8);
			if(Camera.main.transform.position == pos) introscroll = false;
		}
		
		// A flick runs only while no finger is down, so a new press halts it at once.
		if(!touch)
		{
			
				if(scroll)
				{
				   // A downward finger motion (dy <= 0) carries the camera toward the top of the
				   // list and an upward one toward the bottom. The camera moves against the
				   // finger, just as it does in MouseDrag.
				   if(dy <= 0) pos = new Vector3(0, bovenscrollgrens, 0);
				   if(dy > 0) pos = new Vector3(0, onderscrollgrens, 0);
					Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, pos, Time.deltaTime * scrollsnelheid);
				   if(Camera.main.transform.position == pos) scroll = false;
				   // Slows the flick at 15 units per second squared. Example: a start speed of 12
				   // reaches zero after 0.8 seconds.
				   scrollsnelheid -= 15*Time.deltaTime;
				   if(scrollsnelheid <= 0) scroll = false;
				}
		
		}
		
		
		// The back key returns to the first scene from anywhere in this menu.
		if (Input.GetKey(KeyCode.Escape)) {Application.LoadLevel("Scene1");}
		
		// Only presses whose ray hits a collider within 50 units are handled. A press on empty
		// space leaves both touch and touchknop false, so the drag and release code does nothing.
		if (Input.GetMouseButtonDown(0)) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit, 50)) {
				// Saves the hit object's scale so its 1.2x press highlight can be undone on
				// release or when a drag starts.
				scale = hit.collider.transform.localScale;
				if(hit.collider.gameObject.layer == LayerMask.NameToLayer ("knoppen"))
				{
					touchknop = true;
					audio.PlayOneShot(klikknop);
					hit.collider.transform.localScale = hit.collider.transform.localScale * 1.2f;
					
				}
				else
				{
					// Menu buttons also enlarge on press but still count as a drag start. MouseUp
					// decides later whether the gesture was a tap.
					if(hit.collider.gameObject.layer == LayerMask.NameToLayer ("menuknoppen")) hit.collider.transform.localScale = hit.collider.transform.localScale * 1.2f;
					touch = true;
			    
				    MouseDown(pos);
				    
					
				}
				
			}
		}
		if (Input.GetMouseButton(0)) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			if(touch)    MouseDrag(pos);

		}
		// Release. Button actions run first, then a drag or tap on the list is finished in
		// MouseUp.
		if (Input.GetMouseButtonUp(0)) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			if(touchknop)
			{
				
				
				// Restores the scale enlarged on press. It reads the collider from the press, so
				// the object is the one pressed even if the finger has moved off it.
				if(hit.collider.gameObject.layer == LayerMask.NameToLayer ("knoppen")) hit.collider.transform.localScale = scale;
				
				touchknop = false;
				
				// Actions are picked by object name. Both the no and rate buttons store
				// didlikefacebook, which hides the prompt for good wherever that key is checked,
				// while the later button only closes it.
				if(hit.collider.gameObject.name == "home") {Application.LoadLevel("Scene1");}
		    	if(hit.collider.gameObject.name == "noknop") {facebookbordje.SetActive(false); PlayerPrefs.SetInt("didlikefacebook", 1);}
				if(hit.collider.gameObject.name == "laterknop") facebookbordje.SetActive(false);
	            if(hit.collider.gameObject.name == "rateknop") 
				{
					facebookbordje.SetActive(false);PlayerPrefs.SetInt("didlikefacebook", 1);
					StartCoroutine(OpenFacebookPage());
				}
				
				
			}
			
		    if(touch) MouseUp();
			
		}
	}
	
	  
	/// <summary>
	/// Starts a drag by recording where the camera and finger were. MouseUp later measures how far
	/// the camera moved from here.
	/// </summary>
	public void MouseDown(Vector3 pos)
	{
	  startposcamera = Camera.main.transform.position;
	  mousepos = pos;
	}
	
	/// <summary>
	/// Moves the camera against the finger's vertical motion. It clamps the camera at the bottom
	/// limit and snaps it to the top limit only when y goes above 0.
	/// </summary>
	public void MouseDrag(Vector3 pos)
	{
	
	    newmousepos = pos;
		
		// Measured in world space, which moves with the camera, so the reference point is adjusted
		// below after every camera move.
		dy = (newmousepos.y - mousepos.y);
		
		if(newmousepos != mousepos)
				    {
						// Any movement cancels the press highlight of the touched object.
						hit.collider.transform.localScale = scale;
				
				// Example: the finger moves up 0.5 world units, so the camera moves down 0.5 and
				// the list appears to follow the finger.
				float f = Camera.main.transform.localPosition.y - dy;
				Vector3 temp = Camera.main.transform.localPosition; temp.y = f; Camera.main.transform.localPosition = temp;
				if(Camera.main.transform.position.y > 0) 
				{
						
				  float s = bovenscrollgrens;
				  Vector3 temp2 = Camera.main.transform.position; temp2.y = s; Camera.main.transform.position = temp2;
				
				}
				if(Camera.main.transform.position.y < onderscrollgrens)
				{
				
				 float s1 = onderscrollgrens;
				 Vector3 temp3 = Camera.main.transform.position; temp3.y = s1; Camera.main.transform.position = temp3;;
				}


				// Puts the reference back to its old y. The camera just moved by -dy, so an
				// unmoved finger next frame maps to that same y and gives dy = 0 instead of
				// counting the camera move again.
				newmousepos.y = newmousepos.y - dy;
				mousepos = newmousepos;
	
				}
		
	}
	
  /// <summary>
  /// Ends a gesture. If the camera did not move at all since the press and the press hit a menu
  /// button, the tap opens or buys the pack named by the button. Otherwise a drag longer than 0.2
  /// units starts a flick.
  /// </summary>
  public void MouseUp()
	{
	
	 
	// Net camera travel during the gesture. Only an exact 0 counts as a tap, so even a tiny drag
	// cancels the pack action.
	float f = Camera.main.transform.position.y - startposcamera.y;
	
	// A tap during a running flick is ignored, since that flick was stopped by this same press.
	if(!scroll && f == 0 && hit.collider.gameObject.layer == LayerMask.NameToLayer ("menuknoppen") ) 
			{
				
				hit.collider.transform.localScale = scale;
				audio.PlayOneShot(klikknopmenu);
			
		// Each pack branch fills Globals with the pack name, puzzle count, level count, lock flag
		// and level captions before loading the scene, so the next scene reads them at load time.
		if(hit.collider.gameObject.name == "pack1") 
				{Globals.pack = "eigenpack1";
				Globals.aantalpuzzels = 180;
				// 180 puzzles split 36 per level gives 5 levels, matching the five captions 5 X 5
				// to 9 X 9.
				Globals.aantallevels = Globals.aantalpuzzels / 36;
				Globals.lockedpack = false;
				Globals.levelstring[0] = "5 X 5";
				Globals.levelstring[1] = "6 X 6";
				Globals.levelstring[2] = "7 X 7";
				Globals.levelstring[3] = "8 X 8";
				Globals.levelstring[4] = "9 X 9";
				
				Application.LoadLevel(sc);}
					if(hit.collider.gameObject.name == "pack2") 
				{Globals.pack = "eigenpack7x7";
				Globals.aantalpuzzels = 144;
				Globals.aantallevels = 1;
				// Single-size packs use one level and set lockedpack to true.
				Globals.lockedpack = true;
				Globals.levelstring[0] = "7 X 7";
				Globals.levelstring[1] = "7 X 7";
				Globals.levelstring[2] = "7 X 7";
				Globals.levelstring[3] = "7 X 7";
				
				Application.LoadLevel(sc);}
					if(hit.collider.gameObject.name == "pack3") 
				{Globals.pack = "eigenpack8x8";
				Globals.aantalpuzzels = 144;
				Globals.aantallevels = 1;
				Globals.lockedpack = true;
				Globals.levelstring[0] = "8 X 8";
				Globals.levelstring[1] = "8 X 8";
				Globals.levelstring[2] = "8 X 8";
				Globals.levelstring[3] = "8 X 8";
				
				Application.LoadLevel(sc);}
					if(hit.collider.gameObject.name == "pack4") 
				{Globals.pack = "eigenpack9x9";
				Globals.aantalpuzzels = 144;
				Globals.aantallevels = 1;
				Globals.lockedpack = true;
				Globals.levelstring[0] = "9 X 9";
				Globals.levelstring[1] = "9 X 9";
				Globals.levelstring[2] = "9 X 9";
				Globals.levelstring[3] = "9 X 9";
				
				// Paid packs load only if their key is stored. Otherwise a purchase of the same id
				// starts, and Globals still hold this pack's settings.
				if(PlayerPrefs.HasKey("p4")) Application.LoadLevel(sc);
				else {SmartIAP.Instance().Purchase("p4");
				
				
				}
				}
					if(hit.collider.gameObject.name == "pack5") 
				{Globals.pack = "eigenpack2";
				Globals.aantalpuzzels = 180;
				Globals.aantallevels = Globals.aantalpuzzels / 36;
				Globals.lockedpack = false;
				Globals.levelstring[0] = "5 X 5";
				Globals.levelstring[1] = "6 X 6";
				Globals.levelstring[2] = "7 X 7";
				Globals.levelstring[3] = "8 X 8";
				Globals.levelstring[4] = "9 X 9";
				
				if(PlayerPrefs.HasKey("p5")) Application.LoadLevel(sc);
				else {SmartIAP.Instance().Purchase("p5");
				
				}
				}
					if(hit.collider.gameObject.name == "pack6") 
				{Globals.pack = "eigenpack3";
				Globals.aantalpuzzels = 180;
				Globals.aantallevels = Globals.aantalpuzzels / 36;
	      		
				Globals.lockedpack = false;
				Globals.levelstring[0] = "5 X 5";
				Globals.levelstring[1] = "6 X 6";
				Globals.levelstring[2] = "7 X 7";
				Globals.levelstring[3] = "8 X 8";
				Globals.levelstring[4] = "9 X 9";
				
				if(PlayerPrefs.HasKey("p6")) Application.LoadLevel(sc);
				else {SmartIAP.Instance().Purchase("p6");
				
				
				}
				}
					if(hit.collider.gameObject.name == "pack7") 
				{Globals.pack = "eigenpack10x10";
				Globals.aantalpuzzels = 144;
				Globals.aantallevels = 1;
				Globals.lockedpack = true;
				Globals.levelstring[0] = "10 X 10";
				Globals.levelstring[1] = "10 X 10";
				Globals.levelstring[2] = "10 X 10";
				Globals.levelstring[3] = "10 X 10";
				if(PlayerPrefs.HasKey("p7")) Application.LoadLevel(sc);
				else {SmartIAP.Instance().Purchase("p7");
				
				}
				}

					if(hit.collider.gameObject.name == "pack8") 
				{Globals.pack = "eigenpack11x11";
				Globals.aantalpuzzels = 144;
				Globals.aantallevels = 1;
				Globals.lockedpack = true;
				Globals.levelstring[0] = "11 X 11";
				Globals.levelstring[1] = "11 X 11";
				Globals.levelstring[2] = "11 X 11";
				Globals.levelstring[3] = "11 X 11";
				if(PlayerPrefs.HasKey("p8")) Application.LoadLevel(sc);
				else {SmartIAP.Instance().Purchase("p8");
				
				}
				}
					if(hit.collider.gameObject.name == "pack9") 
				{Globals.pack = "eigenpack12x12";
				Globals.aantalpuzzels = 144;
				Globals.aantallevels = 1;
				Globals.lockedpack = true;
				Globals.levelstring[0] = "12 X 12";
				Globals.levelstring[1] = "12 X 12";
				Globals.levelstring[2] = "12 X 12";
				Globals.levelstring[3] = "12 X 12";
				if(PlayerPrefs.HasKey("p9")) Application.LoadLevel(sc);
				else {SmartIAP.Instance().Purchase("p9");
				
				}
				}


					if(hit.collider.gameObject.name == "pack10") 
				{Globals.pack = "eigenpackextreme";
				// This pack has 108 puzzles and fills only three captions.
				Globals.aantalpuzzels = 108;
				Globals.aantallevels = 1;
				Globals.lockedpack = false;
				Globals.levelstring[0] = "7X7 TO 12X12";
				Globals.levelstring[1] = "7X7 TO 12X12";
				Globals.levelstring[2] = "7X7 TO 12X12";
				if(PlayerPrefs.HasKey("p10")) Application.LoadLevel(sc);
				else {SmartIAP.Instance().Purchase("p10");
				}
				}

            if(hit.collider.gameObject.name == "pack11") 
				{Globals.pack = "eigenpackkids";
				Globals.aantalpuzzels = 144;
				Globals.aantallevels = 1;
				Globals.lockedpack = false;
				Globals.levelstring[0] = "5X5 TO 6X6";
				Globals.levelstring[1] = "5X5 TO 6X6";
				Globals.levelstring[2] = "5X5 TO 6X6";
				Globals.levelstring[3] = "5X5 TO 6X6";
				Globals.levelstring[4] = "5X5 TO 6X6";
				if(PlayerPrefs.HasKey("p11")) Application.LoadLevel(sc);
				else {SmartIAP.Instance().Purchase("p11");
				
				}
				}

				if(hit.collider.gameObject.name == "pack12") 
				{Globals.pack = "eigenpackjumbo";
				Globals.aantalpuzzels = 180;
				Globals.aantallevels = Globals.aantalpuzzels / 36;
				Globals.lockedpack = false;
				Globals.levelstring[0] = "10 X 10";
				Globals.levelstring[1] = "11 X 11";
				Globals.levelstring[2] = "12 X 12";
				Globals.levelstring[3] = "13 X 13";
				Globals.levelstring[4] = "14 X 14";
				if(PlayerPrefs.HasKey("p12")) Application.LoadLevel(sc);
				else {SmartIAP.Instance().Purchase("p12");
				}
				}
				
				if(hit.collider.gameObject.name == "pack13") 
				{Globals.pack = "eigenpackjumbo2";
				Globals.aantalpuzzels = 180;
				Globals.aantallevels = Globals.aantalpuzzels / 36;
				Globals.lockedpack = false;
				Globals.levelstring[0] = "10 X 10";
				Globals.levelstring[1] = "11 X 11";
				Globals.levelstring[2] = "12 X 12";
				Globals.levelstring[3] = "13 X 13";
				Globals.levelstring[4] = "14 X 14";
				if(PlayerPrefs.HasKey("p13")) Application.LoadLevel(sc);
				else {SmartIAP.Instance().Purchase("p13");
				}
				}
				// The unlock-all button only starts the purchase. The button is relabeled by
				// unlockall().
				if(hit.collider.gameObject.name == "unlockall") {SmartIAP.Instance().Purchase("unlockall");}
				


			}

		// Drags longer than 0.2 units in either direction hand over to the flick in Update. The
		// start speed is 30 times the last frame's step, so a 0.4-unit step gives a speed of 12.
		touch = false;
		if(f < -0.2f || f > 0.2f)
		{
		scrollsnelheid = Mathf.Abs(dy * 30);
		scroll = true;
		}else scroll = false;
	}
	

	
	
	public void startpuzzelscherm()
	{
		Application.LoadLevel("PuzzelScene");
	}
	
	/// <summary>
	/// Stores the unlockall key and every paid pack key, then relabels and disables the unlock-all
	/// button. Each p method looks up its button by name, so these calls expect the locked layout
	/// built in Start, where pack4 to pack13 and unlockall exist.
	/// </summary>
	public void unlockall()
	{
	   PlayerPrefs.SetInt("unlockall", 1);
	   p4();
	   p5();
	   p6();
	   p7();
	   p8();
	   p9();
	   p10();
	   p11();
	   p12();
	   p13();
	   
	   GameObject br = GameObject.Find("unlockall");
	   
	   tk2dTextMesh tm = (tk2dTextMesh)br.transform.FindChild("label").GetComponent(typeof(tk2dTextMesh));
	   tm.text = "ALL PACKS UNLOCKED!";
	   tm.Commit();
		br.collider.enabled = false;
	}
	
	/// <summary>
	/// Stores the pack's unlock key and swaps its button label for the unlocked text with the
	/// solved count. The key is what later taps and CheckUnlocked test. p5 to p13 below do the same
	/// for their own pack.
	/// </summary>
	public void p4()
	{
	
	PlayerPrefs.SetInt("p4", 1);
	GameObject br = GameObject.Find("pack4");
	tk2dTextMesh tm = (tk2dTextMesh)br.transform.FindChild("label").GetComponent(typeof(tk2dTextMesh));
	tm.text = str4b;
	tm.Commit();
	}
	
		public void p5()
	{
	
	PlayerPrefs.SetInt("p5", 1);
	GameObject br = GameObject.Find("pack5");
	tk2dTextMesh tm = (tk2dTextMesh)br.transform.FindChild("label").GetComponent(typeof(tk2dTextMesh));
	tm.text = str5b;
	tm.Commit();
	}
		public void p6()
	{
	
	PlayerPrefs.SetInt("p6", 1);
	GameObject br = GameObject.Find("pack6");
	tk2dTextMesh tm = (tk2dTextMesh)br.transform.FindChild("label").GetComponent(typeof(tk2dTextMesh));
	tm.text = str6b;
	tm.Commit();
	}	
		
		public void p7()
	{
	
	PlayerPrefs.SetInt("p7", 1);
	GameObject br = GameObject.Find("pack7");
	tk2dTextMesh tm = (tk2dTextMesh)br.transform.FindChild("label").GetComponent(typeof(tk2dTextMesh));
	tm.text = str7b;
	tm.Commit();
	}	
		
		public void p8()
	{
	
	PlayerPrefs.SetInt("p8", 1);
	GameObject br = GameObject.Find("pack8");
	tk2dTextMesh tm = (tk2dTextMesh)br.transform.FindChild("label").GetComponent(typeof(tk2dTextMesh));
	tm.text = str8b;
	tm.Commit();
	}
		public void p9()
	{
	
	PlayerPrefs.SetInt("p9", 1);
	GameObject br = GameObject.Find("pack9");
	tk2dTextMesh tm = (tk2dTextMesh)br.transform.FindChild("label").GetComponent(typeof(tk2dTextMesh));
	tm.text = str9b;
	tm.Commit();
	}
	
		public void p10()
	{
	
	PlayerPrefs.SetInt("p10", 1);
	GameObject br = GameObject.Find("pack10");
	tk2dTextMesh tm = (tk2dTextMesh)br.transform.FindChild("label").GetComponent(typeof(tk2dTextMesh));
	tm.text = str10b;
	tm.Commit();
	}	
	
		public void p11()
	{
	
	PlayerPrefs.SetInt("p11", 1);
	GameObject br = GameObject.Find("pack11");
	tk2dTextMesh tm = (tk2dTextMesh)br.transform.FindChild("label").GetComponent(typeof(tk2dTextMesh));
	tm.text = str11b;
	tm.Commit();
	}	
	
		public void p12()
	{
	
	PlayerPrefs.SetInt("p12", 1);
	GameObject br = GameObject.Find("pack12");
	tk2dTextMesh tm = (tk2dTextMesh)br.transform.FindChild("label").GetComponent(typeof(tk2dTextMesh));
	tm.text = str12b;
	tm.Commit();
	}
	
		public void p13()
	{
	
	PlayerPrefs.SetInt("p13", 1);
	GameObject br = GameObject.Find("pack13");
	tk2dTextMesh tm = (tk2dTextMesh)br.transform.FindChild("label").GetComponent(typeof(tk2dTextMesh));
	tm.text = str13b;
	tm.Commit();
	}
	
	   /// <summary>
	   /// Unity calls this when the app loses focus. The coroutine below uses the flag to see
	   /// whether the app link opened another app.
	   /// </summary>
	   void OnApplicationPause()  {
	     leftapp = true;
	  }

	  /// <summary>
	  /// Opens the page through the app link first. If the app was not paused within 2 seconds, it
	  /// opens the web address instead. In both cases it then grants every pack through unlockall.
	  /// </summary>
	  IEnumerator OpenFacebookPage()
	    {
	    	leftapp = false;
	    	Application.OpenURL("fb://page/0000000000000000");
	        // The pause from switching apps happens during this wait and sets leftapp through
	        // OnApplicationPause.
	        yield return new WaitForSeconds(2);
			if(leftapp) leftapp = false;
			else
			{
			leftapp = false;
	    	Application.OpenURL("https://www.facebook.com/ExampleStudio");
			}
			
			unlockall();
		
	    }
		
		
	  /// <summary>
	  /// Makes the label strings show unlocked text for each stored pack key and sets unlockedall.
	  /// It has to run after Start appends the solved counts to the b strings.
	  /// </summary>
	  public void CheckUnlocked()
	{
		// Starts at 4 so that all ten paid packs (p4 to p13) bring the count to exactly 14.
		int tel = 4;
		
		if(PlayerPrefs.HasKey("p4"))
		{
		str4 = str4b;
		tel++;	
		}
		if(PlayerPrefs.HasKey("p5"))
		
		{
		str5 = str5b;
		tel++;	
		}
		if(PlayerPrefs.HasKey("p6"))
		
		{
		str6 = str6b;
		tel++;	
		}	
			if(PlayerPrefs.HasKey("p7"))
		
		{
		str7 = str7b;
		tel++;	
		}	
			if(PlayerPrefs.HasKey("p8"))
		
		{
		str8 = str8b;
		tel++;	
		}	
			if(PlayerPrefs.HasKey("p9"))
		
		{
		str9 = str9b;
		tel++;	
		}	
			if(PlayerPrefs.HasKey("p10"))
		
		{
		str10 = str10b;
		tel++;	
		}	
			if(PlayerPrefs.HasKey("p11"))
		
		{
		str11 = str11b;
		tel++;	
		}	
			if(PlayerPrefs.HasKey("p12"))
		
		{
		str12 = str12b;
		tel++;	
		}	
		
		if(PlayerPrefs.HasKey("p13"))
		
		{
		str13 = str13b;
		tel++;	
		}	
		
		if(tel == 14)unlockedall = true;
		// The unlockall key alone also selects the 13-button layout. Labels whose own pack key is
		// missing keep their price text in that case.
		if(PlayerPrefs.HasKey("unlockall")) unlockedall = true;
		
		
		
	}
	
	
	
}
