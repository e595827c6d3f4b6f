/*
 * Builds a sideways-scrolling puzzle picker and turns presses and drags into either camera
 * movement or a puzzle choice. Start measures the visible world area, loads saved records, and has
 * TekenLevel lay out every puzzle tile in 6x6 pages placed side by side, along with bars, a label
 * and a row of page dots. Update raycasts each press. Buttons are enlarged and acted on at
 * release. Tiles and locked tiles start a drag that MouseDrag turns into camera motion. MouseUp
 * then either opens the tapped puzzle or moves Globals.scherm to a neighbouring page, and the
 * camera glides to that page's centre.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

[System.Serializable]
public class scene3b2:MonoBehaviour
{


	public GameObject eentje_achtergrond;

	public GameObject tegeltje;
	public GameObject label;
	public GameObject vinger;
	private GameObject clone;
	private GameObject clonetegeltje;
	private GameObject clonelabel;
	private tk2dTextMesh labeltext;

	public tk2dTextMesh puzzellabel;
	public GameObject balkboven;
	public GameObject balkonder;
	public GameObject knoppen;
	public GameObject grijsscrollbolletje;
	public GameObject witscrollbolletje;

	/// <summary>
	/// Tile scale from before the press enlarged it, put back when the finger moves or lifts.
	/// </summary>
	private Vector3 scale;
	/// <summary>
	/// Full visible width, found by doubling the top-right corner's world x; this equals the width
	/// only while the camera is centred on x zero.
	/// </summary>
	private float width;
	/// <summary>
	/// Width of one 6x6 page; page j is centred at x = j*bordwidth, and the camera snaps to that
	/// position.
	/// </summary>
	private float bordwidth;
	private float height;
	private int aantaltegeltjes=0;
	private int teller=0;
	/// <summary>
	/// World spacing between neighbouring page dots, set in TekenLevel.
	/// </summary>
	private float afstand;

	List<GameObject> tegeltjeslijst=new List<GameObject>();

	private RaycastHit hit;
	private Ray ray;
	private Vector3 pos;

	private Vector3 startposcamera;
	private Vector3 mousepos;
	private Vector3 newmousepos;
	private	bool touch=false;
	private	bool touchknop=false;
	private	bool scroll=false;
	/// <summary>
	/// Snap speed in world units per second, recomputed from the last drag step in MouseUp.
	/// </summary>
	private float scrollsnelheid=20;
	
	private	float dy;
	private float dx;
	
	float linkerscrollgrens=0;
	int rechterscrollgrens=5;//hoeveelheid schermbreedtes
	float bovenscrollgrens;
	float onderscrollgrens;	

	public AudioClip klikknop;
	public AudioClip klikknopmenu;
	public AudioClip kliktegel;

	bool introscroll=false;
	bool leftApp = false;

	public void Start()
	{

		width = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width,Screen.height)).x;
		height = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width,Screen.height)).y;
		width *= 2;
		height *= 2;
		
		linkerscrollgrens = 0;		
		
		Globals.LoadRecords();
		
		TekenLevel();
		
		// Only on the very first visit: the camera starts two page widths to the right
		// (rechterscrollgrens, set at the end of TekenLevel) and slides back with the finger hint
		// showing.
		if(!PlayerPrefs.HasKey("vingerscherm3")){
			PlayerPrefs.SetInt("vingerscherm3", 1);
			Vector3 camerapositie = Camera.main.transform.position;
			camerapositie.x = rechterscrollgrens;
			Camera.main.transform.position = camerapositie;
			vinger.SetActive(true);
			introscroll=true;
		}
	
	}


	public void Update()
	{

		
		//move camera to start
		Vector3 positie=Camera.main.transform.position;
		// Intro slide moves 8 units per second toward x = linkerscrollgrens and ends once it
		// arrives exactly.
		if(introscroll){
			positie.x = linkerscrollgrens;
			Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, positie, Time.deltaTime*8);
			if(Camera.main.transform.position == positie) introscroll = false;
		}
	
		//snap to the current screenposition after letting go of the screen
		if(!touch && (scroll)){
			// Runs after a release that set scroll, gliding until the camera reaches the current
			// page's centre.
			positie.x = (Globals.scherm)*bordwidth;
			Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, positie, Time.deltaTime*scrollsnelheid);	
			if(Camera.main.transform.position == positie) scroll = false;	
		}
	



		if(Input.GetKey(KeyCode.Escape))Application.LoadLevel("Scene2b");
		
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// A press that hits nothing within 50 units sets no flags, so it neither drags nor
			// selects.
			if(Physics.Raycast(ray,out hit, 50))
			{
				if(hit.collider.gameObject.layer==LayerMask.NameToLayer("knoppen"))
				{
					touchknop=true;
					audio.PlayOneShot(klikknop);
					hit.collider.transform.localScale=hit.collider.transform.localScale*1.2f;
					Debug.Log(123);
				}



				if(hit.collider.gameObject.layer==LayerMask.NameToLayer("tegeltjes"))
				{
					scale=hit.collider.transform.localScale;
					hit.collider.transform.localScale=hit.collider.transform.localScale*1.2f;
					touch=true;
					MouseDown(pos);

				}
				// Locked tiles can start a drag but are not enlarged, and MouseUp opens only tiles
				// on the tegeltjes layer.
				if(hit.collider.gameObject.layer==LayerMask.NameToLayer("locked"))
				{
					scale=hit.collider.transform.localScale;
					touch=true;
					MouseDown(pos);
					
				}


			}
		}
		if (Input.GetMouseButton(0))//holding
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(touch == true)
			{
				
				MouseDrag(pos);
			}
			
		}
		if (Input.GetMouseButtonUp(0))//released
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(touchknop)
			{
				// hit still holds the collider from the press raycast, so the same button is
				// shrunk back.
				hit.collider.transform.localScale=hit.collider.transform.localScale/1.2f;
				touchknop=false;
				if(hit.collider.gameObject.name=="home")Application.LoadLevel("Scene2b");
			}


			if(touch == true)
			{
				MouseUp();
			}
			
		}
	}
	public void MouseDown(Vector3 pos)//must pass the position of the mouse or touch as parameter
	{
		startposcamera=Camera.main.transform.position;
		mousepos=pos;
	}
	
	public void MouseDrag(Vector3 pos)//must pass the position of the mouse or touch as parameter
	{
		
		newmousepos = pos;
		// dx is kept in the field so MouseUp can use the last step as fling speed.
		dx = newmousepos.x - mousepos.x;//distance travelled since last MouseDrag call
		//alleen camera movement
		if(newmousepos!=mousepos){
			// Any movement cancels the pressed look of the tile.
			hit.collider.transform.localScale=scale;
			
			Vector3 cameralocaal = Camera.main.transform.localPosition;
			cameralocaal.x = Camera.main.transform.localPosition.x - dx;
			Camera.main.transform.localPosition = cameralocaal;
			// This resets mousepos.x to its old value. The camera moved by -dx, so the next
			// frame's world point under a still finger is again that value. Example: anchor 3,
			// finger reaches 3.5, camera moves -0.5, and next frame the finger reads 3 again.
			newmousepos.x =  newmousepos.x - dx;
			mousepos = newmousepos;
		}
		
		
	}

	public void MouseUp()
	{

		

		
		// How far the camera moved since the press; exactly zero means a pure tap.
		float dc = Camera.main.transform.position.x-startposcamera.x;
		print("dcamerax "+dc);
		
		// Opens a puzzle only on a tap with no snap in progress.
		if(scroll==false && dc==0)if (hit.collider.gameObject.layer == LayerMask.NameToLayer("tegeltjes"))//en er is niets verschoven
		{
			audio.PlayOneShot(kliktegel);
			string tegelnummer=hit.collider.transform.Find("Label").GetComponent<tk2dTextMesh>().text;

			// With several levels the label counts 1..36 per page. Example: label "5" on page 2
			// gives 4 + 72 = 76.
			Globals.puzzelnummer=int.Parse(tegelnummer)-1;
			if(Globals.aantallevels>1)Globals.puzzelnummer+=36*Globals.scherm;

			// The Tutorial key is set before the first puzzle, so the tutorial scene is shown
			// once.
			if(PlayerPrefs.HasKey("Tutorial"))Application.LoadLevel("PuzzelScene2");
			else{
				PlayerPrefs.SetInt("Tutorial",1);
				Application.LoadLevel("Tutorial");
			}

		}	
		touch=false;
		hit.collider.transform.localScale=scale;
		


		//Scrollbolletje
		if((dc < -0.2 || dc > 0.2))
		{
			// Example: a last drag step of 0.5 gives speed 15; anything under 10 is raised to 10.
			scrollsnelheid=Mathf.Abs(dx*30);
			if(scrollsnelheid < 10)scrollsnelheid = 10;
			scroll=true;
		}
        print("blokjew "+Globals.blokjew);
		// Moving more than one tile width changes page and shifts the white dot by afstand. Going
		// past either end undoes both, so scherm stays within 0..aantalschermen-1.
		if(dc > Globals.blokjew)//naar rechts achterwaards
		{

			float bolx = witscrollbolletje.transform.position.x+afstand;
			Vector3 bolpos=witscrollbolletje.transform.position;
			bolpos.x = bolx;
			witscrollbolletje.transform.position = bolpos;
			Globals.scherm++;
			if(Globals.scherm>=Globals.aantalschermen){
				Globals.scherm--;
				bolx = witscrollbolletje.transform.position.x-afstand;
				bolpos=witscrollbolletje.transform.position;
				bolpos.x = bolx;
				witscrollbolletje.transform.position = bolpos;
			}
		}
		if(dc < -Globals.blokjew)
		{
			float bolx = witscrollbolletje.transform.position.x-afstand;
			Vector3 bolpos=witscrollbolletje.transform.position;
			bolpos.x = bolx;
			witscrollbolletje.transform.position = bolpos;
			Globals.scherm--;
			if(Globals.scherm< 0){
				Globals.scherm++;
				bolx = witscrollbolletje.transform.position.x+afstand;
				bolpos=witscrollbolletje.transform.position;
				bolpos.x = bolx;
				witscrollbolletje.transform.position = bolpos;
			}
		
		}
	    
		puzzellabel.text=Globals.levelstring[Globals.scherm];
		puzzellabel.Commit();
	}



	public void TekenLevel()
	{
		float ratio=height/width;

		// If the screen is less than about 1.49 times as tall as it is wide, the board takes two
		// thirds of the height. Otherwise it fills the width.
		if(ratio<1.49){
			bordwidth =height*(2f/3f);
		}
		else{
			bordwidth = width;
		}
		Globals.uimapbreedte=6;
		
		// Tile size: one sixth of the board.
		Globals.blokjew = bordwidth/Globals.uimapbreedte;
		
		float sw=eentje_achtergrond.GetComponent<tk2dSprite>().GetBounds().size.x;
		// Scales the background sprite so its width equals one tile.
		float s = Globals.blokjew/sw;
		eentje_achtergrond.transform.localScale = new Vector3(s, s,1);
		
		Vector3 positie=new Vector3();
		int k=0;
		int i=0;
		
		Vector2 start = new Vector2();
		// Centre of the top-left tile in a 6-wide grid centred on the origin: -2.5 tiles in x,
		// +2.5 in y.
		start.x =-(Globals.uimapbreedte*Globals.blokjew)/2+Globals.blokjew/2;//linkerbovenhoek map //overschot
		start.y =(Globals.uimapbreedte*Globals.blokjew)/2-Globals.blokjew/2;//linkerbovenhoek map//overschot
		Vector2 overschot = new Vector2();
		float h = (width-bordwidth)/2;float v = (height-bordwidth)/2;

		int aantalbreed = (int)Mathf.Round(h/Globals.blokjew+0.5f);
		int aantalhoog = (int)Mathf.Round(v/Globals.blokjew+0.5f);
		Globals.uimapbreedte=6;
		int maxX = aantalbreed*2+Globals.uimapbreedte;
		int maxY = aantalhoog*2+Globals.uimapbreedte;
		
		int startX = aantalbreed;
		int startY = aantalhoog;
		int eindX = maxX-aantalbreed-1;
		int eindY = maxY-aantalhoog-1;
		overschot.x = start.x - (aantalbreed)*Globals.blokjew;
		overschot.y = start.y + (aantalhoog)*Globals.blokjew;
		
		tegeltje.transform.localScale = new Vector3(s, s,1);
		
		int scrollrange = 22;
		onderscrollgrens = -scrollrange*Globals.blokjew+Globals.blokjew*8;
		

		bool lockcheck=false;
		k=0;i=0;
		for(;i< Globals.aantalpuzzels;i++)
		{
			// Column is i%6, row is (i%36)/6, and page is i/36, offset by bordwidth. Example: i=40
			// is page 1, column 4, row 0.
			positie=new Vector3(start.x+i%Globals.uimapbreedte*Globals.blokjew + (i/36)*bordwidth,start.y-(i%36)/Globals.uimapbreedte*Globals.blokjew, 16);
			if(Globals.lockedpack){
				
				clone=(GameObject)Instantiate(tegeltje,positie,transform.rotation);
				labeltext = clone.transform.Find("Label").GetComponent<tk2dTextMesh>();
				labeltext.active = true;
				// Once an unsolved record is met, every later tile is locked, so only the first
				// unsolved one stays open.
				if(lockcheck)
				{
					clone.GetComponent<tk2dSprite>().SetSprite("icoontjelock");
					clone.gameObject.layer = LayerMask.NameToLayer("locked");
					labeltext.active=false;
				}
				else if(Globals.records[aantaltegeltjes] != 0)clone.GetComponent<tk2dSprite>().SetSprite("icoontje3");
				else clone.GetComponent<tk2dSprite>().SetSprite("icoontje0");
				// Numbers restart at 1 on each page when there are several levels, matching the
				// reverse mapping in MouseUp.
				if(Globals.aantallevels>1)labeltext.text = (aantaltegeltjes%36+1).ToString();
				else labeltext.text = (aantaltegeltjes+1).ToString();
				labeltext.Commit();
				if(Globals.records[i]==0)lockcheck=true;
			}
			else{
				
				clone=(GameObject)Instantiate(tegeltje,positie,transform.rotation);
				labeltext = clone.transform.Find("Label").GetComponent<tk2dTextMesh>();
				labeltext.active = true;
				if(Globals.aantallevels>1)labeltext.text = (aantaltegeltjes%36+1).ToString();
				else labeltext.text = (aantaltegeltjes+1).ToString();
				labeltext.Commit();
				if(Globals.records[aantaltegeltjes] != 0)clone.GetComponent<tk2dSprite>().SetSprite("icoontje3");
				else clone.GetComponent<tk2dSprite>().SetSprite("icoontje0");
				
			}
			
			k++;
			aantaltegeltjes++;
		}
		
		s=(bordwidth+Globals.blokjew*2)/balkonder.renderer.bounds.size.x;
		float balkhoogte=balkonder.renderer.bounds.size.y/2;
		float shift=balkhoogte;
		
		// Each bar is offset by half its own height, so its inner edge meets the board edge.
		float balkposy=-bordwidth/2*1f-shift;
		Vector3 balkonderpos=balkonder.transform.position;
		balkonderpos.y=balkposy;
		balkonder.transform.position=balkonderpos;
		balkposy=bordwidth/2*1f+shift;
		Vector3 balkbovenpos=balkboven.transform.position;
		balkbovenpos.y=balkposy;
		balkboven.transform.position=balkbovenpos;
		
		// The label sits 16% of the spare height above the board, and the buttons sit 20% below
		// it.
		float labelposy=bordwidth/2+(height-bordwidth)*0.16f;
		Vector3 labelpos=puzzellabel.transform.position;
		labelpos.y=labelposy;
		puzzellabel.transform.position=labelpos;
		float knopposy=-bordwidth/2-(height-bordwidth)*0.2f;
		Vector3 knoppos=knoppen.transform.position;
		knoppos.y=knopposy;
		knoppen.transform.position=knoppos;

		print(Globals.aantallevels);

		// Integer division: only full pages of 36 count.
		Globals.aantalschermen = Globals.aantalpuzzels/36;
		float schermposy=-bordwidth/2-(height-bordwidth)*0.2f;
		afstand=bordwidth/Globals.aantalschermen*0.3f;
		for(i=0;i<Globals.aantalschermen;i++)
		{
			if(i==0)witscrollbolletje.transform.position = new Vector3(0-afstand*(Globals.aantalschermen/2)+(afstand*i),schermposy,6.9f);
			// Dots are centred on x 0. With 4 pages they sit at -1.5, -0.5, 0.5 and 1.5 times
			// afstand; with 3 pages at -1, 0 and 1.
			if(Globals.aantalschermen%2==0)clone=(GameObject)Instantiate(grijsscrollbolletje,new Vector3(0-afstand*(Globals.aantalschermen/2)+(afstand*i)+afstand/2,schermposy,7), transform.rotation);
			else clone=(GameObject)Instantiate(grijsscrollbolletje,new Vector3(0-afstand*(Globals.aantalschermen/2)+(afstand*i),schermposy,7), transform.rotation);
			clone.transform.parent=knoppen.transform;
		}
		// Parented after knoppen has been positioned, so world positions are kept.
		witscrollbolletje.transform.parent=knoppen.transform;

		// Puts the finger hint over the first tile, 0.4 tile right of its centre and half a tile
		// down.
		float vingerposx=start.x+Globals.blokjew*0.4f;
		Vector3 vingerpos=vinger.transform.position;
		vingerpos.x=vingerposx;
		vinger.transform.position=vingerpos;
		float vingerposy=start.y-Globals.blokjew/2;
		vingerpos=vinger.transform.position;
		vingerpos.y=vingerposy;
		vinger.transform.position=vingerpos;
		
		Debug.Log("level "+Globals.level);
		Debug.Log("mapbreedte "+Globals.mapbreedte);
		Debug.Log("scherm "+Globals.scherm);
		
		Vector3 camerapos=Camera.main.transform.position;
		// Opens on the page stored in Globals.scherm.
		float screenposx= Globals.scherm*bordwidth;
		camerapos.x=screenposx;
		Camera.main.transform.position=camerapos;
		
		Vector3 bolletjepos=witscrollbolletje.transform.position;
		// The white dot was placed at the first slot without the even-count half offset, so both
		// offsets are added here.
		if(Globals.aantalschermen%2==0){
			bolletjepos.x = witscrollbolletje.transform.position.x+(afstand*Globals.scherm+afstand/2);
		}
		else {
			bolletjepos.x = witscrollbolletje.transform.position.x+(afstand*Globals.scherm);
		}
		witscrollbolletje.transform.position = bolletjepos;
	
		puzzellabel.text=Globals.levelstring[Globals.scherm];
		puzzellabel.Commit();
		

		// Truncated to whole units; used only as the intro's start x.
		rechterscrollgrens = (int)(bordwidth*2);
	}

	public void UpdateTegeltjes(int t)
	{
		
	
		foreach(GameObject tegel in tegeltjeslijst){
			// Relabels the listed tiles with consecutive numbers from t+1. Tiles are activated
			// only while t is at most 249; later ones are left as they are, not deactivated.
			if(t<=249)tegel.SetActive(true);
			labeltext = tegel.transform.Find("Label").GetComponent<tk2dTextMesh>();
			labeltext.text = (t+1).ToString();
			labeltext.Commit();
			t++;
			Debug.Log(t);
		}
	}
	
	
}
