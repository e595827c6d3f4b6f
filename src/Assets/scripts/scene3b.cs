/*
 * Runs a horizontally paged puzzle-selection screen. Start measures the visible world area, loads
 * saved records and calls TekenLevel, which sizes a six-by-six board to the screen, frames it with
 * background cells, lays out 36 numbered tiles per page side by side and places the bars, labels,
 * scroll dots and finger hint. Update turns pointer input into button presses, drags and taps. A
 * press stores the hit collider and the camera position, dragging moves the camera, and release
 * either opens the tapped puzzle or snaps the camera to the page held in Globals.scherm.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class scene3b : MonoBehaviour {
	public GameObject eentje_achtergrond;
	public GameObject tegeltje;
	public GameObject label;
	public GameObject vinger;
	public tk2dTextMesh puzzellabel;
	public GameObject balkboven;
	public GameObject balkonder;
	public GameObject knoppen;
	public GameObject grijsscrollbolletje;
	public GameObject witscrollbolletje;
	public AudioClip klikknop;
	public AudioClip klikknopmenu;
	public AudioClip kliktegel;
	private GameObject clone;
	private GameObject clonetegeltje;
	private GameObject clonelabel;
	private tk2dTextMesh labeltext;
	private Vector3 scale;
	private float width;
	private float bordwidth;
	private float height;
	/// <summary>
	/// Counts created tiles; it advances together with the loop index in TekenLevel, so both are
	/// equal while tiles are drawn.
	/// </summary>
	private int aantaltegeltjes = 0;
	private int teller = 0;
	/// <summary>
	/// Spacing between scroll dots, set in TekenLevel; MouseUp moves the white dot by this amount
	/// per page.
	/// </summary>
	private float afstand;
	private List<GameObject> tegeltjeslijst = new List<GameObject>();
	/// <summary>
	/// Filled at press and reused during drag and release without a new raycast, so all three act
	/// on the same collider.
	/// </summary>
	private RaycastHit hit;
	private Ray ray;
	private Vector3 pos;
	private Vector3 startposcamera;
	private Vector3 mousepos;
	private Vector3 newmousepos;
	private bool touch = false;
	private bool touchknop = false;
	private bool scroll = false;
	/// <summary>
	/// Snap speed in world units per second, recomputed from the last drag step on each release.
	/// </summary>
	private float scrollsnelheid = 20;
	private float dy;
	private float dx;
	private float linkerscrollgrens;
	/// <summary>
	/// TekenLevel overwrites this with twice the board width truncated to int, before Start reads
	/// it.
	/// </summary>
	private int rechterscrollgrens = 5;
	private float bovenscrollgrens;
	private float onderscrollgrens;
	private bool introscroll = false;
	private bool leftApp;
	
	public void Start() {
		// After doubling, these span the whole visible world area when the camera is centred on
		// the origin.
		width=Camera.main.ScreenToWorldPoint(new Vector2 (Screen.width, Screen.height)).x;
		height=Camera.main.ScreenToWorldPoint(new Vector2 (Screen.width, Screen.height)).y;
		width *= 2;
		height *= 2;
		linkerscrollgrens=0;
		Globals.LoadRecords();
		TekenLevel();
		// On the first visit the camera starts two board widths to the right, and Update glides it
		// back to x 0 while the finger hint shows.
		if(!PlayerPrefs.HasKey("vingerscherm3")){
			PlayerPrefs.SetInt("vingerscherm3", 1);
			Vector3 campos = Camera.main.transform.position;
			campos.x = rechterscrollgrens;
			Camera.main.transform.position = campos;
			vinger.SetActive(true);
			introscroll=true;
		}
						
	}	
	public void Update () {
		Vector3 campos = Camera.main.transform.position;
		if (introscroll){
			campos.x = linkerscrollgrens;
			// MoveTowards returns the target exactly once it is within one step, so the equality
			// test reliably ends the intro.
			Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, campos, Time.deltaTime * 8);
			if (Camera.main.transform.position == campos) introscroll=false;
		}
		if (!touch && scroll){
			
			// Page k sits at x = k * bordwidth, matching the tile offset in TekenLevel; for
			// example, page 2 with bordwidth 6 snaps to x 12.
			campos.x = Globals.scherm*(bordwidth);
			Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, campos, Time.deltaTime * scrollsnelheid);
			if (Camera.main.transform.position == campos) scroll=false;
			
		}
		if (Input.GetKey(KeyCode.Escape)) Application.LoadLevel("Scene2b");
		if (Input.GetMouseButtonDown(0)) {
						ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						if (Physics.Raycast(ray, out hit, 50)) {
							if (hit.collider.gameObject.layer==LayerMask.NameToLayer("knoppen")){
								touchknop=true;
								audio.PlayOneShot(klikknop);
								// Buttons grow by 1.2 on press and are divided by 1.2 on release,
								// which returns them to their size.
								hit.collider.transform.localScale *=1.2f;
								Debug.Log(123);
							}
							if (hit.collider.gameObject.layer==LayerMask.NameToLayer("tegeltjes")){
								scale=hit.collider.transform.localScale;
								hit.collider.transform.localScale*=1.2f;
								touch=true;
								MouseDown(pos);
							}
							// Locked tiles are not enlarged, but they still start a drag, so they
							// can scroll pages; MouseUp's layer test keeps them from opening.
							if (hit.collider.gameObject.layer==LayerMask.NameToLayer("locked")){
								scale=hit.collider.transform.localScale;
								touch=true;
								MouseDown(pos);
							}
						}
		}
		if (Input.GetMouseButton(0)){
						ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						if (touch) MouseDrag(pos);
		}
		if (Input.GetMouseButtonUp(0)){
						ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						if (touchknop==true){
							// Uses the collider stored at press, so the button is restored, and
							// "home" still leaves, even if the pointer moved off it.
							hit.collider.transform.localScale/=1.2f;
							touchknop=false;
							if (hit.collider.gameObject.name=="home") Application.LoadLevel("Scene2b");
						}
						if (touch) MouseUp();
		}
	}
	public void MouseDown(Vector3 pos){
		startposcamera=Camera.main.transform.position;
		mousepos=pos;
		
	}
	public void MouseDrag(Vector3 pos){
		newmousepos=pos;
		// Only the horizontal change moves the camera; a change in y alone passes the test below
		// but leaves the camera still.
		dx = newmousepos.x-mousepos.x;
		
		if (newmousepos !=mousepos){
			
			//als een tegeltje gescrot wordt de kleurverandering weer op normaal zetten
			hit.collider.transform.localScale=scale;
			Vector3 camlocal = Camera.main.transform.localPosition;
			camlocal.x -= dx;
			Camera.main.transform.localPosition = camlocal;
			// This sets newmousepos.x back to the old mousepos.x, so the reference stays fixed
			// while the camera moves. Trace: the finger moves 0.5 right, so the camera moves 0.5
			// left. Next frame the same screen point maps 0.5 further left in world space, giving
			// dx 0 until the finger moves again.
			newmousepos.x =newmousepos.x -dx;
			mousepos = newmousepos;
		}
	}
	public void MouseUp(){
		// kijken of er ondertussen gescrot is
		float dcamerax = Camera.main.transform.position.x - startposcamera.x;
		Debug.Log("dcamerax "+dcamerax);

		//als er niet gescrot is het tegeltje openen
		if (!scroll && dcamerax == 0 && hit.collider.gameObject.layer==LayerMask.NameToLayer("tegeltjes")){
			audio.PlayOneShot(kliktegel);
			string t= hit.collider.transform.Find("Label").GetComponent<tk2dTextMesh>().text;
			// Labels restart at 1 on each page when there is more than one level. For example,
			// label "5" on page 2 gives puzzle 4 + 72 = 76.
			Globals.puzzelnummer=int.Parse(t)-1;
			if (Globals.aantallevels >1) Globals.puzzelnummer+=36*Globals.scherm;
			// The first opened puzzle sends the player to the tutorial once; later taps go
			// straight to the puzzle.
			if (PlayerPrefs.HasKey("Tutorial")) Application.LoadLevel("PuzzelScene");
			else {
				PlayerPrefs.SetInt("Tutorial",1);
				Application.LoadLevel("Tutorial");
			}
		}

		touch=false;
		hit.collider.transform.localScale=scale;
		//kijken in welke richting er gescrot is en in die richting de camera naar een nieuwe positie bewegen
		if (dcamerax <-0.2f || dcamerax >0.2f ){
				// Speed follows the last frame's drag step, with a floor of 10. For example, dx
				// 0.5 gives 15, while dx 0.1 gives 3, raised to 10.
				scrollsnelheid=Mathf.Abs(dx*30);
				if (!(scrollsnelheid>=10)) scrollsnelheid=10;
				scroll=true;
		}
		// kijken welk schermpje het meest zichtbaar is en scrollballetje inkleuren.
		Debug.Log("blokjew "+Globals.blokjew);
		Vector3 bolpos;
		// A drag longer than one tile width changes the page. A drag between 0.2 and one tile
		// width sets scroll without changing scherm, so the camera springs back to the current
		// page.
		if (dcamerax > Globals.blokjew){
			bolpos = witscrollbolletje.transform.position;
			bolpos.x += afstand;
			witscrollbolletje.transform.position = bolpos;
			Globals.scherm +=1;
			// Past the last page the step is undone, moving both the page index and the white dot
			// back, so scherm stays within 0..aantalschermen-1.
			if (Globals.scherm >= Globals.aantalschermen) {
				Globals.scherm -=1;
				bolpos = witscrollbolletje.transform.position;
				bolpos.x -= afstand;
				witscrollbolletje.transform.position = bolpos;
			}
		}
		if (dcamerax < -Globals.blokjew){
			bolpos = witscrollbolletje.transform.position;
			bolpos.x -= afstand;
			witscrollbolletje.transform.position = bolpos;
			Globals.scherm -=1;
			if (Globals.scherm < 0) {
				Globals.scherm +=1;
				bolpos = witscrollbolletje.transform.position;
				bolpos.x += afstand;
				witscrollbolletje.transform.position = bolpos;
			}
		}
		puzzellabel.text = Globals.levelstring[(Globals.scherm)];
		puzzellabel.Commit();
	}
	public void TekenLevel () {
		// Example: width 6 and height 9 give ratio 1.5, so the board is 6 wide. Width 6 and height
		// 8 give 1.33, so the board is 5.33 wide.
		float ratio = height / width;
		//bordwidth is variabel 1.33 voor ipad 1.50 voor iphone
		if (ratio >=1.49f)bordwidth=width;
		else bordwidth=height*(2f/3f);
		Globals.uimapbreedte=6;
		// Six tiles span the board, so for a 5.33 board each cell is 0.889 wide.
		Globals.blokjew = bordwidth / Globals.uimapbreedte;
		//van grootte van bol naar pixels wordt omgerekend.
		float eentjeSize = eentje_achtergrond.GetComponent<tk2dSprite>().GetBounds().size.x*(1);
		// Scales the background sprite so that one cell is exactly blokjew wide.
		float schaal = Globals.blokjew / eentjeSize;
		eentje_achtergrond.transform.localScale = new Vector3(schaal,schaal,1);
		
		
		//het speelveld wordt getekend vertrekkend vanaf de linkerbovenkant.
		Vector3 beginpos=new Vector3(0,0,0);
		int j=0;
		int i=0;
		//hoek	
		Vector2 linkerhoek =new Vector2((-Globals.uimapbreedte*Globals.blokjew)/2+(Globals.blokjew/2),((Globals.uimapbreedte*Globals.blokjew)/2)-(Globals.blokjew/2));
		Vector2 hoek =new Vector2 (0,0);
		
		float extraruimte = (width-bordwidth)/2;
		float extraruimtey = (height-bordwidth)/2;
		// Cells needed to fill each side margin. Trace with width 6, height 8 and cell 0.889: the
		// x margin 0.333 gives Round(0.875) = 1, and the y margin 1.333 gives Round(2.0) = 2. The
		// grid is then 8 by 10, and the board occupies i 1..6 and j 2..7.
		int aantalblokkenx=(int)Mathf.Round((extraruimte/Globals.blokjew)+0.5f);
		int aantalblokkeny=(int)Mathf.Round((extraruimtey/Globals.blokjew)+0.5f);
		Globals.uimapbreedte=6;
		int mapbreedte=(aantalblokkenx*2)+Globals.uimapbreedte;
		int mapbreedte2=(aantalblokkeny*2)+Globals.uimapbreedte;
		int rand1 = aantalblokkenx;
		int rand2 = aantalblokkeny;
		int rand3 = mapbreedte-aantalblokkenx-1;
		int rand4 = mapbreedte2-aantalblokkeny-1;
		
		hoek.x =  linkerhoek.x -aantalblokkenx*Globals.blokjew;
		hoek.y =  linkerhoek.y + aantalblokkeny*Globals.blokjew;
		
		for (j = 0; j < mapbreedte2; j++) {
			for (i = 0; i < mapbreedte; i++) {
			beginpos = new Vector3(hoek.x + i*(Globals.blokjew), hoek.y - j*(Globals.blokjew), 10);
			// Only cells outside the board get a background clone; board cells are left to the
			// tiles.
			if (i < rand1 || j < rand2 || i > rand3 || j> rand4){
				// hoeken
				//totaal tekenvlak dubbele rand
				eentje_achtergrond.GetComponent<tk2dSprite>().SetSprite("leeg");
				//rand
				 if (j == rand2-1 && i>=rand1-1 && i<= rand3+1) {eentje_achtergrond.GetComponent<tk2dSprite>().SetSprite("doorlopend light grey");} //boven
				if (j == rand4+1 && i>=rand1-1 && i<= rand3+1) {eentje_achtergrond.GetComponent<tk2dSprite>().SetSprite("doorlopend light grey");} //onder
				if (i == rand1-1 && j>rand2-1 && j<rand4+1) {eentje_achtergrond.GetComponent<tk2dSprite>().SetSprite("vertikaal light grey");} //links
				
				if (i == rand3+1 && j>rand2-1 && j<rand4+1) {eentje_achtergrond.GetComponent<tk2dSprite>().SetSprite("vertikaal light grey");} //rechts
				if (i == rand3+2) eentje_achtergrond.GetComponent<tk2dSprite>().SetSprite("v2"); //zwart de koker
				
				// Parenting to the camera keeps this frame fixed on screen while the pages scroll
				// beneath it.
				clone = (GameObject)Instantiate(eentje_achtergrond, beginpos, transform.rotation);clone.transform.parent=Camera.main.transform;
			}			
			}
			
		}
		
		tegeltje.transform.localScale = new Vector3(schaal,schaal,1);
		//icoontjes tekenen
		int hoogte = 22;
		onderscrollgrens = (-hoogte*Globals.blokjew)+(Globals.blokjew*8);

		bool completed = false;
		i=0;
		j=0;
		
		for (i = 0; i < Globals.aantalpuzzels; i++){
			// Column is i % 6, row is (i % 36) / 6, and each page of 36 shifts right by one board
			// width. For example, i = 40 lands in column 4, row 0 of page 1.
			beginpos = new Vector3(linkerhoek.x + ((i%6)*Globals.blokjew)+((i/36)*bordwidth), linkerhoek.y - ((i%36/6)*Globals.blokjew), 16);
			//alleen tegeltjes die in records staan tekenen als solved 
			if (Globals.lockedpack==true){
				clone = (GameObject)Instantiate(tegeltje, beginpos, transform.rotation);
				labeltext = clone.transform.Find("Label").GetComponent<tk2dTextMesh>();
				labeltext.active=true;
				if (completed==true) {
					clone.GetComponent<tk2dSprite>().SetSprite("icoontjelock");
					clone.gameObject.layer= LayerMask.NameToLayer("locked");
					labeltext.active = false;
				}
				else if (Globals.records[aantaltegeltjes]!=0) clone.GetComponent<tk2dSprite>().SetSprite("icoontje3");
				else clone.GetComponent<tk2dSprite>().SetSprite("icoontje0");
				
				if (Globals.aantallevels>1) labeltext.text=(((aantaltegeltjes%36)+1)).ToString();
				else labeltext.text = (aantaltegeltjes+1).ToString();
				labeltext.Commit();
				// The flag is set after the current tile is drawn, so the lock starts with the
				// next tile.
				if (Globals.records[i]==0) completed=true;
				
			}
			else{
			
				clone = (GameObject)Instantiate(tegeltje, beginpos, transform.rotation);
				labeltext = clone.transform.Find("Label").GetComponent<tk2dTextMesh>();
				labeltext.active=true;
				if (Globals.aantallevels>1) labeltext.text=(((aantaltegeltjes%36)+1)).ToString();
				else labeltext.text = (aantaltegeltjes+1).ToString();
				labeltext.Commit();
				if (Globals.records[aantaltegeltjes]!=0) clone.GetComponent<tk2dSprite>().SetSprite("icoontje3");
				else clone.GetComponent<tk2dSprite>().SetSprite("icoontje0");
			}
			j+=1;
			aantaltegeltjes +=1;
		}
		
		//balken langs beide kanten
		schaal = (bordwidth+Globals.blokjew*2)/balkonder.renderer.bounds.size.x;
		balkonder.transform.localScale = new Vector3(schaal,1,1);
		balkboven.transform.localScale =new Vector3(schaal,1,1);
		float verschuiving = balkonder.renderer.bounds.size.y/2;
		float yonder = 	-((bordwidth/2)*1.08f)-verschuiving;
		Vector3 balkpos = balkonder.transform.position;
		balkpos.y = yonder;
		balkonder.transform.position = balkpos;
		float yboven = 	((bordwidth/2)*1.08f)+verschuiving;
		balkpos = balkboven.transform.position;
		balkpos.y = yboven;
		balkboven.transform.position = balkpos;
		//labels van title en puzzelnummer plaatsen
		float passer=(bordwidth/2)+((height-bordwidth)*.22f);
		Vector3 labelpos = puzzellabel.transform.position;
		labelpos.y = passer;
		puzzellabel.transform.position = labelpos;
		//knoppenbalk plaatsen
		passer=-(bordwidth/2)-((height-bordwidth)*.29f);
		Vector3 knoppenpos = knoppen.transform.position;
		knoppenpos.y = passer;
		knoppen.transform.position = knoppenpos;
		Debug.Log(Globals.aantallevels);
		float yscroller = -(bordwidth/2)-.7f;
		// Integer division, so 72 puzzles give 2 pages.
		Globals.aantalschermen = Globals.aantalpuzzels/36;
		afstand = (bordwidth/Globals.aantalschermen)*.3f;
			for (j = 0; j < (Globals.aantalschermen); j++) {
				if (j==0)witscrollbolletje.transform.position = new Vector3(0-(afstand*(Globals.aantalschermen/2))+(afstand*j),yscroller,6.9f);
				// Grey dots are centred on x 0. With 4 pages they land at -1.5, -0.5, 0.5 and 1.5
				// times afstand; with 3 pages, at -1, 0 and 1.
				if (Globals.aantalschermen%2==0)clone = (GameObject)Instantiate(grijsscrollbolletje, new Vector3(0-(afstand*(Globals.aantalschermen/2))+(afstand*j)+(afstand/2),yscroller,7), transform.rotation);
				else clone = (GameObject)Instantiate(grijsscrollbolletje, new Vector3(0-(afstand*(Globals.aantalschermen/2))+(afstand*j),yscroller,7), transform.rotation);
				clone.transform.parent=knoppen.transform;
			}
			witscrollbolletje.transform.parent = knoppen.transform;
		Vector3 vingerpos = vinger.transform.position;
		vingerpos.x=linkerhoek.x+Globals.blokjew*.4f;
		vinger.transform.position = vingerpos;
		vingerpos = vinger.transform.position;
		vingerpos.y=linkerhoek.y-((Globals.blokjew/2));
		vinger.transform.position = vingerpos;
		Debug.Log("level "+Globals.level);
		Debug.Log("mapbreedte "+Globals.mapbreedte);
		Debug.Log("scherm "+Globals.scherm);
		float screenpos = Globals.scherm*(bordwidth);
		Vector3 campos = Camera.main.transform.position;
		campos.x=screenpos;
		Camera.main.transform.position = campos;
		// The white dot starts at the first grey slot without the half offset, so this adds the
		// page offset and, for an even page count, the half step to align it with the current
		// page's dot.
		Vector3 bolpos = witscrollbolletje.transform.position;
		if (Globals.aantalschermen%2==0){
			bolpos.x+=(afstand*Globals.scherm)+(afstand/2);
		}
		else bolpos.x+=afstand*Globals.scherm;
		witscrollbolletje.transform.position = bolpos;
		
		puzzellabel.text = Globals.levelstring[(Globals.scherm)];
		puzzellabel.Commit();
		rechterscrollgrens=(int)(bordwidth*2);
	}
	public void UpdateTegeltjes(int t){
		// Numbers the listed tiles consecutively from t + 1 and activates those whose running
		// number t is at most 249.
		foreach (GameObject c in tegeltjeslijst){
			
			labeltext = c.transform.Find("Label").GetComponent<tk2dTextMesh>();
			if (t <= 249) c.SetActive(true);
			
			labeltext.text = (t+1).ToString();
			labeltext.Commit();
			t+=1;
			Debug.Log(t);

		}
	}
}
