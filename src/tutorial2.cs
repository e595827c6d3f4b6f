/*
 * Runs the board of a path-joining puzzle scene: it reads the current puzzle from a text pack,
 * builds a square grid of block sprites, and lets the player drag a coloured path from one
 * endpoint cell to its matching endpoint. Start builds the grid once with TekenLevel1keer and lays
 * out the endpoints with TekenPuzzel. Update sends presses on layer-8 blocks to MouseDown and
 * MouseDrag, and treats other colliders as buttons that act on release. Paths are kept per colour
 * in Globals.scriptslist and spriteslist, with Globals.SetArrays called with a colour number
 * before those lists are used. A block's id matches its index in that list. Completed links go
 * through CheckPuzzelOpgelost, which scores and animates the board once every colour is joined and
 * every cell is filled, while hints rebuild one colour's path from the stored solution.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using HutongGames.PlayMaker;

[System.Serializable]
public partial class tutorial2 : MonoBehaviour {
	/// <summary>
	/// Template cloned once per board cell by TekenLevel1keer, which first rescales it so one
	/// sprite spans one cell.
	/// </summary>
	public GameObject eentje;
	/// <summary>
	/// Template for the background tiles placed behind the board cells at depth 12.
	/// </summary>
	public GameObject eentje_achtergrond;
	public tk2dTextMesh puzzelnummerlabel;
	public tk2dTextMesh eindbovenlabel;
	public tk2dTextMesh eindonderlabel;
	public tk2dTextMesh aantalhintslabel;
	public GameObject ster1;
	public GameObject ster2;
	public GameObject ster3;
	public GameObject  balkonder;
	public GameObject  balkboven;
	public GameObject  knoppen;
	public GameObject  knophome;
	public GameObject  knoplinks;
	public GameObject  knophint;
	public GameObject  knoprechts;
	public GameObject  knopreload;
	public GameObject  knophintsfacebook;
	public GameObject ratingbordje;
	/// <summary>
	/// Panel whose collider moves to the next puzzle on press; it is hidden together with
	/// bordjerecord before the next puzzle is drawn.
	/// </summary>
	public GameObject  plaat;
	public GameObject  bordjerecord;
	public GameObject  bordjehints;
	/// <summary>
	/// Shown after the first solved puzzle and hidden after the second; the right arrow also hides
	/// it.
	/// </summary>
	public GameObject  vinger;
	public GameObject  lampje;
	public AudioClip knopgeluid;
	public AudioClip homeknopgeluid;
	public AudioClip touchgeluid;
	public AudioClip joingeluid;
	public AudioClip wingeluid;
	public AudioClip halfopgelostgeluid;
	private GameObject clone;
	/// <summary>
	/// Read cursor into puzzelstring, shared by ZetIndex and GetGetal; TekenLevel1keer and
	/// TekenPuzzel reset it to 0 before seeking a puzzle line.
	/// </summary>
	private int index = 0;
	private string puzzelstring;
	/// <summary>
	/// Solution cells of the current puzzle as row-major offsets (row * mapbreedte + column), one
	/// colour after another, with -1 between colours and after the last.
	/// </summary>
	private int[] puzzel = new int[256];
	private int[] puzzel_oplossing = new int[256];
	/// <summary>
	/// Sprite names indexed by colour number minus one; entry 1 is the endpoint sprite name that
	/// TekenPuzzel uses for every endpoint.
	/// </summary>
	private string[] kleurtabel = new string[16];
	/// <summary>
	/// Tint per colour number minus one, applied to endpoints and to cells drawn by a hint.
	/// </summary>
	private Color[] colortabel = new Color[16];
	/// <summary>
	/// Maps a puzzle's slot within a screen of 36 to its line within that screen; Start fills it as
	/// the identity, so slot n stays line n.
	/// </summary>
	private int[] puzzeltabel = new int[36];
	/// <summary>
	/// Number of colours in the current puzzle once TekenPuzzel has placed all endpoints; the
	/// solved checks compare the joined count against it.
	/// </summary>
	private int kleurteller;
	private int connected;
	/// <summary>
	/// True at colour number minus one while that colour's two endpoints are joined.
	/// </summary>
	private bool[] connectedlist = new bool[16];
	/// <summary>
	/// Set to the colour count, since each colour needs at least one completed link.
	/// </summary>
	private int minimummoves;
	/// <summary>
	/// Completed links that did not finish the puzzle; the scoring adds one for the finishing link.
	/// </summary>
	private int aantalmoves;
	private Ray ray;
	/// <summary>
	/// Kept from the press, so the release handler acts on the button that was pressed wherever the
	/// pointer is on release.
	/// </summary>
	private RaycastHit hit;
	private Vector3 mousepos;
	private Vector3 newmousepos;
	private Color blokkleur;
	private float alpha = 0.5f;
	private int sprite_id;
	private Blokjescript blokjescript;
	private tk2dSprite spritescript;
	/// <summary>
	/// True while a press that began on a board block is held; it gates MouseDrag.
	/// </summary>
	private bool touch = false;
	/// <summary>
	/// Set once a drag has reached the matching endpoint, after which MouseDrag stops extending
	/// until the next press.
	/// </summary>
	private bool pathgetekend = false;
	/// <summary>
	/// Colour number of the path being drawn, taken from the pressed block.
	/// </summary>
	private int nummer;	
	/// <summary>
	/// Grid cell of the endpoint where the current path began.
	/// </summary>
	private int xstart;
	private int ystart;
	/// <summary>
	/// Grid cell the drag has reached; MouseDrag walks from here to the cell under the pointer.
	/// </summary>
	private int xmap;
	private int ymap;
	private int targetxmap;
	private int targetymap;
	/// <summary>
	/// Id of the last cell in the active path, which equals its index in Globals.scriptslist;
	/// Setblokje increments it before stamping the new cell.
	/// </summary>
	private int teller;
	/// <summary>
	/// Count of values parsed from the current puzzle line into puzzel.
	/// </summary>
	private int pteller;
	/// <summary>
	/// Raised by GetblokjeScript to end the current drag walk, for example on another colour's
	/// endpoint or once the path is complete.
	/// </summary>
	private bool stop;
	/// <summary>
	/// True when the press hit a non-board collider; that button is then handled on release.
	/// </summary>
	private bool knoptouch;
	private Transform knop;
	/// <summary>
	/// Button scale before the 1.2 times press enlargement, restored on release.
	/// </summary>
	private Vector3 scale;
	/// <summary>
	/// Set by OnApplicationPause; OpenFacebookPage uses it to tell whether the app link opened.
	/// </summary>
	private bool leftapp;
	/// <summary>
	/// Keeps TekenPuzzel from requesting another interstitial until the Plaat handler has shown one
	/// and cleared this flag.
	/// </summary>
	private bool interstitialloaded;
	private bool interstitialshowed;
	private float speeltijd;
	private int aantalhints;
	/// <summary>
	/// Seconds since level load that must pass before the Plaat panel shows an interstitial; after
	/// one is shown, it moves to 50 seconds past that moment.
	/// </summary>
	private int maxtijd = 90;
	public GameObject vingertutorial;
	private int puzzeltutorialnummer;
	private string tutorialpack = "eigenpack1";
	
	/// <summary>
	/// Fills the colour tables, restores the hint and puzzle counts from PlayerPrefs, loads the
	/// pack named by Globals.pack, then builds the grid and the puzzle. TekenLevel1keer must run
	/// first because TekenPuzzel writes into the blocks it creates.
	/// </summary>
	public void Start () {
		
		kleurtabel[0] = "transparent blue";
		kleurtabel[1] = "yellow";
		// Index 1 ends up holding the endpoint sprite name, which TekenPuzzel uses for every
		// colour's endpoints.
		kleurtabel[1] = "startpunt";
		kleurtabel[2] = "bright green";
		kleurtabel[3] = "transparent red"; 
		kleurtabel[4] = "magenta";
		kleurtabel[5] = "dark purple";
		kleurtabel[6] = "pearl dark grey";
		kleurtabel[7] = "dark flesh";
		kleurtabel[8] = "transparent bright bluish violet";
		kleurtabel[9] = "olive green";
		kleurtabel[10] = "dark blue";
		kleurtabel[11] = "pearl light grey";
		kleurtabel[12] = "reddish brown";
		kleurtabel[13] = "very light grey";
		kleurtabel[14] = "sand blue";
		kleurtabel[15] = "light flesh";

		// Where an index is assigned twice the later value stays, so colour numbers 1 to 6 end as
		// blue, white, green, yellow, magenta and blue.
		colortabel[0] = new Color(0,0,1,1);	//transparent blue
		colortabel[1] = new Color(1,1,0,1);	//yellow
		colortabel[1] = new Color(1,1,1,1);
		colortabel[2] = new Color(0,1,0,1);	//bright green
		colortabel[2] = new Color(0,0.80f,0.22f,1);//bright green
		colortabel[3] = new Color(1,0,0,1);	//transparent red
		colortabel[3] = new Color(1,1,0,1);
		colortabel[4] = new Color(1,0,1,1);	//magenta
		colortabel[5] = new Color(0,0,1,1);

		// Defaults to 1 when never saved; the solved checks use the values 1 and 2 to show and
		// hide the finger.
		Globals.aantalpuzzelsgespeeld = PlayerPrefs.GetInt("aantalpuzzelsgespeeld", 1);
		
		speeltijd = PlayerPrefs.GetFloat("speeltijd");
		aantalhints = PlayerPrefs.GetInt("aantalhints");
		// With hints left the count label is shown; with none, the lamp is shown instead.
		if(aantalhints>0){
			aantalhintslabel.active = true;
			aantalhintslabel.text = aantalhints.ToString();
			aantalhintslabel.Commit();
			lampje.SetActive(false);
		}else{
			aantalhintslabel.active = false;
			lampje.SetActive(true);
		}
		// For a locked pack both arrows are greyed and their colliders disabled, so the raycast in
		// Update never hits them.
		if(Globals.lockedpack){
			tk2dSprite spriteknoplinks = (tk2dSprite)knoplinks.GetComponent("tk2dSprite");
			spriteknoplinks.color = new Color(0.7f,0.7f,0.7f,1f);
			tk2dSprite spriteknoprechts = (tk2dSprite)knoprechts.GetComponent("tk2dSprite");
			spriteknoprechts.color = new Color(0.7f,0.7f,0.7f,1f);
			knoprechts.collider.enabled = false;
			knoplinks.collider.enabled = false;
		}
		Debug.Log("speeltijd "+speeltijd);
		Globals.LoadRecords();
		
		// Identity mapping; TekenLevel1keer and TekenPuzzel index it with the slot within a screen
		// of 36.
		for(int i = 0;i<36;i++) puzzeltabel[i] = i;
		for(int i = 0;i<36;i++) Debug.Log(puzzeltabel[i]);
		
		// Resources.Load returns null when no TextAsset of that name exists, and reading its text
		// on the next line would then throw.
		var puzzelfile = Resources.Load(Globals.pack, typeof(TextAsset)) as TextAsset;
		puzzelstring = puzzelfile.text;
		
		TekenLevel1keer();
		
		
		
		TekenPuzzel();
	}
	
	
	/// <summary>
	/// Handles the pointer in three phases each frame: a press starts either a path or a button
	/// press, holding extends the path, and release performs the button action.
	/// </summary>
	public void Update () 

	{
	Ray ray;
	Vector3 pos;
		if (Input.GetMouseButtonDown (0)) {
		
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// The sphere of radius 0.15 also catches colliders up to 0.15 units beside the ray, within
		// 20 units.
		if(Physics.SphereCast(ray,0.15f,out hit,20)){
			
			// Colliders on layer 8 are handled as board cells, and MouseDown gets the hit object's
			// centre rather than the pointer position.
			if(hit.collider.gameObject.layer == 8){
				touch = true;
				MouseDown(hit.transform.position);
			}else{
				audio.PlayOneShot(homeknopgeluid);
				
				
				// Remembers the scale so release can undo the 1.2 times enlargement.
				scale = hit.collider.transform.localScale;
        			hit.collider.transform.localScale = hit.collider.transform.localScale * 1.2f;
				
				knoptouch=true;
				// The Plaat panel acts on press, not release, so knoptouch is cleared again.
				if(hit.collider.gameObject.name =="Plaat"){
					knoptouch = false;
					Globals.puzzelnummer++;
					// Going past the last puzzle wraps to puzzle 0.
					if(Globals.puzzelnummer >Globals.aantalpuzzels-1)Globals.puzzelnummer=0;
					// An interstitial shows only after a solved puzzle once maxtijd seconds have
					// passed; clearing interstitialloaded lets the next TekenPuzzel request a new
					// one. Example: with maxtijd 90, a press at 100 s shows an ad and sets maxtijd
					// to 150.
					if(Time.timeSinceLevelLoad > maxtijd && Globals.puzzelopgelost){
						AdmobAd.Instance().ShowInterstitialAd();
						interstitialloaded = false;
						plaat.SetActive(false);
						bordjerecord.SetActive(false);
						maxtijd = (int)(Time.timeSinceLevelLoad + 50);
					}else{
						plaat.SetActive(false);
						bordjerecord.SetActive(false);
						TekenPuzzel();
					}
					TekenPuzzel();
				}
			}
			
		}
		
		
		}
		// While held, only a press that began on a board cell drags; MouseDrag rereads the pointer
		// position itself.
		if(Input.GetMouseButton(0)){
			
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		if(touch)MouseDrag(pos);
		
		}
		// Release acts on the collider stored in hit at press time.
		if(Input.GetMouseButtonUp(0)){
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if(knoptouch){
			hit.collider.transform.localScale = scale;
			if(hit.collider.gameObject.name == "home")Application.LoadLevel("Scene3b2");
			if(hit.collider.gameObject.name == "links"){
				Globals.puzzelnummer--;
				// At puzzle 0 the decrement is undone, so the left arrow stops there;
				// Globals.scherm then follows the number in steps of 36.
				if(Globals.puzzelnummer<0)Globals.puzzelnummer++;
				Globals.scherm = Globals.puzzelnummer /36;
				
				TekenPuzzel();
				
			}
			if(hit.collider.gameObject.name == "rechts"){
				if(vinger.active)vinger.SetActive(false);
				Globals.puzzelnummer ++;
				// The right arrow stops at the last puzzle rather than wrapping as the Plaat panel
				// does.
				if(Globals.puzzelnummer>Globals.aantalpuzzels-1)Globals.puzzelnummer--;
				Globals.scherm = Globals.puzzelnummer / 36;
				
				TekenPuzzel();
				
			}
			if(hit.collider.gameObject.name == "reload")TekenPuzzel();
			
			// With no hints left the purchase panel opens, hiding its social button once that has
			// been used; otherwise a hint is applied at once.
			if(hit.collider.gameObject.name == "hint"){
				if(aantalhints <= 0){
					bordjehints.SetActive(true);
					if(PlayerPrefs.HasKey("didlikefacebook"))knophintsfacebook.SetActive(false);
				}else{
					GeefHint2();
				}
			}
			// Each purchase button asks SmartIAP for its own product id.
			if(hit.collider.gameObject.name == "knophints5")SmartIAP.Instance().Purchase("test");
			if(hit.collider.gameObject.name == "knophints20")SmartIAP.Instance().Purchase("test2");
			if(hit.collider.gameObject.name == "knophints40")SmartIAP.Instance().Purchase("test3");
			// The flag is stored before the coroutine runs, so the hint panel hides this button
			// from then on.
			if(hit.collider.gameObject.name == "knophintsfacebook"){
				PlayerPrefs.SetInt("didlikefacebook",1);
				StartCoroutine(OpenFacebookPage());
			}
			if(hit.collider.gameObject.name == "close")bordjehints.SetActive(false);
			
			// Both the no and rate buttons set didrate, which stops the every-30-puzzles prompt in
			// TekenPuzzel; the later button only closes the panel.
			if(hit.collider.gameObject.name == "noknop"){
				PlayerPrefs.SetInt("didrate", 1);
				ratingbordje.SetActive(false);
			}
			if(hit.collider.gameObject.name == "laterknop")ratingbordje.SetActive(false);
			if(hit.collider.gameObject.name == "rateknop"){
				PlayerPrefs.SetInt("didrate", 1);
				ratingbordje.SetActive(false);
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.galmeren.games.puzzle.brick.connect");
			}
		}
		
		// Cleared on every release, so a new press is needed to draw again.
		touch = false;
		knoptouch = false;
		
			
		}
		// Escape, which the Android back key maps to, returns to Scene3b2.
		if(Input.GetKey(KeyCode.Escape))Application.LoadLevel("Scene3b2");
	}
	
	
	
	/// <summary>
	/// Starts or resumes a path at the pressed cell. Pressing an endpoint clears that colour's
	/// whole path and starts a fresh list holding just that endpoint, while pressing a path cell
	/// cuts the path back to it so drawing continues from there.
	/// </summary>
	public void MouseDown(Vector3 pos){
		
		Debug.Log("hoi hoi");
		
		// World to grid: for a 5-wide board with blokjew 1, a block centred at x = -2 gives -2 +
		// 2.5 - 0.5 = 0, column 0; y is negated because rows count downward.
		xmap = (int)Mathf.Round(pos.x / Globals.blokjew + Globals.mapbreedte/2f - Globals.blokjew/2);
		ymap = (int)Mathf.Round(-pos.y / Globals.blokjew + Globals.mapbreedte/2f - Globals.blokjew/2);
		pathgetekend = false;
		
		// Outside the grid, the previous block and sprite references are kept.
		if(xmap >=0 && ymap >= 0 && xmap < Globals.mapbreedte && ymap < Globals.mapbreedte){
			blokjescript = Globals.scriptsmap[(ymap * Globals.mapbreedte)+xmap];
			spritescript = Globals.spritesmap[(ymap * Globals.mapbreedte)+xmap];
		}
		// The pressed cell's colour number, tint and sprite become the brush that Setblokje paints
		// with.
		nummer = blokjescript.nummer;
		blokkleur = spritescript.color;
		sprite_id = spritescript.spriteId;
		
		
		// teller starts at the pressed cell's position in its path.
		teller = blokjescript.id;
		// Only a coloured cell starts a drag; touching a path reopens that colour, so it is marked
		// unjoined.
		if(blokjescript.nummer > 0){
		audio.PlayOneShot(touchgeluid);
		connectedlist[blokjescript.nummer - 1] = false;
		touch = true;
		}
		
		// Selects the pressed colour's path lists for the steps below.
		Globals.SetArrays(nummer);
		
		//eerst tmp scriptlist opruimen
		
		if(!blokjescript.startblokje && blokjescript.id  + 1 < Globals.spriteslist.Count){
				
		// Pressing a middle cell empties the later cells, except endpoints, and cuts the lists to
		// id + 1 entries, which leaves the pressed cell last. Example: a path of ids 0 to 6
		// pressed at id 3 keeps ids 0 to 3.
		for(int i2 = blokjescript.id+1;i2 < Globals.spriteslist.Count;i2++){
			
				if(!Globals.scriptslist[i2].startblokje){
					Globals.scriptslist[i2].nummer = 0;
					Globals.scriptslist[i2].gameObject.collider.enabled = false;
					Globals.scriptslist[i2].SetBlokjeLeeg();
				}
			}
			while(Globals.spriteslist.Count > blokjescript.id + 1){
				Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
				Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
			}
			
			teller = blokjescript.id;	
		}
			
			
		// Pressing an endpoint restarts the path, even when it was the far end of an existing
		// path.
		if(blokjescript.startblokje){
			//alle blokjes verwijderen en tmp listen 
			for(int i = 0;i < Globals.spriteslist.Count;i++){
				if(!Globals.scriptslist[i].startblokje){
					
					Globals.scriptslist[i].nummer = 0;						//alle blokjes verwijderen
					Globals.scriptslist[i].gameObject.collider.enabled = false;
					Globals.scriptslist[i].SetBlokjeLeeg();
				}
			}

			teller = 0;					//teller op 0
			Globals.spriteslist.Clear();			// tmp list maken
			Globals.scriptslist.Clear();
			xstart = xmap;
			ystart = ymap;
			Globals.spriteslist.Add(spritescript);
			Globals.scriptslist.Add(blokjescript);
			
		}
	}
	
	/// <summary>
	/// Extends the active path from (xmap, ymap) to the cell under the pointer, one cell at a time
	/// along a rasterised line. It steps along the longer axis, adds the slope to a running value
	/// on the shorter axis and rounds it, and a change on the shorter axis is painted in the next
	/// pass, so each new cell is orthogonally next to the previous one. Example from (0,0) to
	/// (3,1): slope 1/3 paints (1,0), (2,0), (2,1), (3,1).
	/// </summary>
	public void MouseDrag(Vector3 pos){
		newmousepos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		targetxmap = (int)Mathf.Round(newmousepos.x / Globals.blokjew + Globals.mapbreedte/2f - Globals.blokjew/2);
		targetymap = (int)Mathf.Round(-newmousepos.y / Globals.blokjew + Globals.mapbreedte/2f - Globals.blokjew/2);
		
		// Does nothing while the pointer stays in the current cell or after the path has reached
		// its matching endpoint.
		if(targetxmap !=xmap || targetymap !=ymap )if(!pathgetekend){
			stop = false;
			float dx = (targetxmap - xmap);
			float dy = (targetymap - ymap);
			float tan_dy= ymap;
			float tan_dx = xmap;
			float tan_richtingscoëfficiënt;
			
			// Ties go to the x axis, so an exact diagonal steps along x first.
			if(Mathf.Abs(dx) >= Mathf.Abs(dy)){	//x-as is het langst
				tan_richtingscoëfficiënt = dy/dx;	//y = axb
				
				
				if(dx>0){
					for(int i1 = 0;i1 <=dx;i1++){
						GetblokjeScript(xmap,ymap);
						
						if(stop)break;
						// The first pass skips the current cell, which is already on the path.
						if(i1 >0){
							
							if(blokjescript == null || blokjescript.startblokje)break;  
							// Cells already of this colour are not painted again, because
							// GetblokjeScript has just cut the path back to them.
							if(blokjescript.nummer != nummer)Setblokje(xmap,ymap);
						}
						if(i1 < dx){
							
							// Looks one cell ahead on the long axis; the grid edge or an endpoint
							// there ends the walk before anything is painted.
							GetblokjeScript(xmap+1,ymap);
							if(stop)break;
							if(blokjescript == null || blokjescript.startblokje){
								break;  
							}
							if(blokjescript.nummer != nummer)Setblokje(xmap+1,ymap);
							
							xmap++;
							tan_dy += tan_richtingscoëfficiënt;
							// The cell at the rounded short-axis position is checked first, so the
							// edge or an endpoint there stops the walk without moving.
							GetblokjeScript(xmap,(int)Mathf.Round(tan_dy));
							if(blokjescript == null || blokjescript.startblokje)break;
					  		
							ymap = (int)Mathf.Round(tan_dy);
						}
					}
				}
				// Same walk leftward; the slope is added negated because dx is negative, so dx =
				// -3, dy = 1 still moves y by +1/3 per step.
				if(dx<0){
					for(int i2 = 0;i2 >=dx;i2--){
						GetblokjeScript(xmap,ymap);
						
						if(stop)break;
						if(i2 <0){
							if(blokjescript == null || blokjescript.startblokje)break;  
							if(blokjescript.nummer != nummer)Setblokje(xmap,ymap);
						}
						
						// Ends once the target column has been reached.
						if(i2 == dx)break;
						GetblokjeScript(xmap-1,ymap);
						if(stop)break;
							if(blokjescript == null || blokjescript.startblokje){
								break;  
							}
							if(blokjescript.nummer != nummer)Setblokje(xmap-1,ymap);
							
							xmap--;
							tan_dy += -tan_richtingscoëfficiënt;
							GetblokjeScript(xmap,(int)Mathf.Round(tan_dy));
							if(blokjescript == null || blokjescript.startblokje)break;
					  		
							ymap = (int)Mathf.Round(tan_dy);
					}
				}	
				
				
			}
			// The y axis is strictly longer: same walk with the roles of x and y swapped.
			if(Mathf.Abs(dy) > Mathf.Abs(dx)){	//y-as is het langst
				tan_richtingscoëfficiënt = dx/dy;	//y = axb
				if(dy>0){
					for(int i3 = 0;i3 <=dy;i3++){
						GetblokjeScript(xmap,ymap);

						if(stop)break;
						if(i3 > 0){
							if(blokjescript == null || blokjescript.startblokje)break;  
							if(blokjescript.nummer != nummer)Setblokje(xmap,ymap);
						}
						if(i3 == dy)break;
						
						GetblokjeScript(xmap,ymap+1);
						if(stop)break;
						if(blokjescript == null || blokjescript.startblokje){
							break;  
						}
						if(blokjescript.nummer != nummer)Setblokje(xmap,ymap+1);
							
						ymap++;
						tan_dx += tan_richtingscoëfficiënt;
						GetblokjeScript((int)Mathf.Round(tan_dx),ymap);
						if(blokjescript == null || blokjescript.startblokje)break;
						xmap = (int)Mathf.Round(tan_dx);
					}
				}
				if(dy<0){
					for(int i4 = 0;i4 >=dy;i4--){
						GetblokjeScript(xmap,ymap);
						
						if(stop)break;
						if(i4 < 0){
							if(blokjescript == null || blokjescript.startblokje)break;  
							if(blokjescript.nummer != nummer) Setblokje(xmap,ymap);
						}
						if(i4 == dy)break;
						GetblokjeScript(xmap,ymap-1);
						if(stop)break;
						
						if(blokjescript == null || blokjescript.startblokje){
							break;  
						}
						if(blokjescript.nummer != nummer)Setblokje(xmap,ymap-1);
							
						ymap--;
						tan_dx += -tan_richtingscoëfficiënt;
						GetblokjeScript((int)Mathf.Round(tan_dx),ymap);
						if(blokjescript == null || blokjescript.startblokje)break;
						xmap = (int)Mathf.Round(tan_dx);
					}
				}	
			}
			
			mousepos = newmousepos;
			targetxmap = xmap;
			targetymap = ymap;
			
		}
	}
	
	public void MouseUp(Vector3 pos){
	}
	
	/// <summary>
	/// Loads the cell at (x_map, y_map) into blokjescript and spritescript, leaving blokjescript
	/// null outside the grid, and applies the rules for entering that cell. Setblokje appends these
	/// references, so it must follow a call here on the same cell.
	/// </summary>
	public void GetblokjeScript(int x_map, int y_map){
	
	blokjescript = null;
	if(x_map >=0 && y_map >= 0 && x_map < Globals.mapbreedte && y_map < Globals.mapbreedte){
	blokjescript = Globals.scriptsmap[(y_map * Globals.mapbreedte) + x_map];
	spritescript = Globals.spritesmap[(y_map * Globals.mapbreedte) + x_map];
	}else return;
	// Another colour's endpoint blocks the walk.
	if(blokjescript.startblokje && blokjescript.nummer !=nummer){
		stop = true;
	}else{
		int x; 
		int y;
		// The matching endpoint only counts when it differs from the endpoint the path began at,
		// which is entry 0 of the list; CheckPuzzelOpgelost then completes the link.
		if(blokjescript.nummer == nummer && blokjescript.startblokje){
			if(Globals.scriptslist[0].xstart != blokjescript.xstart || Globals.scriptslist[0].ystart != blokjescript.ystart){
						
			x = blokjescript.xstart;
			y = blokjescript.ystart;
					
							
			CheckPuzzelOpgelost(x,y);
						
						}
		}

		// Moving back onto this path empties and removes the entries after this cell and returns
		// teller to its id. When only the starting endpoint remains, the drag position snaps back
		// to it and the walk stops.
		if(blokjescript.nummer == nummer && !pathgetekend ){
								
							Globals.SetArrays(blokjescript.nummer);
							
							if(blokjescript.id + 1 < Globals.spriteslist.Count){
								int i = blokjescript.id+1;
								for(;i < Globals.spriteslist.Count;i++){
									
										Globals.scriptslist[i].nummer = 0;
										Globals.scriptslist[i].gameObject.collider.enabled = false;
										
								}
								
							i = blokjescript.id+1;
							for(;i < Globals.spriteslist.Count;i++){
									
										Globals.scriptslist[i].SetBlokjeLeeg();
									
								}
		
							while(Globals.spriteslist.Count > blokjescript.id + 1){
								Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
								Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
							}
											
							teller = blokjescript.id;		
							if(blokjescript.startblokje && Globals.spriteslist.Count == 1){
								xmap = blokjescript.xstart;
								ymap = blokjescript.ystart;
								targetxmap = blokjescript.xstart;
								targetymap = blokjescript.ystart;
								stop = true;
							}
							}
						}
							
							
						// Crossing another colour marks it unjoined and cuts its lists to their
						// first id entries, dropping the crossed cell and all after it, with
						// endpoints not emptied; example: ids 0 to 5 crossed at 3 keep 0 to 2. The
						// caller's Setblokje then takes over the cell.
						if(blokjescript.nummer >0){
							if(blokjescript.nummer != nummer){
								if(!pathgetekend){
										connectedlist[blokjescript.nummer - 1] = false;
										
										
										Globals.SetArrays(blokjescript.nummer);
										
						//eerst tmp scriptlist opruimen
									 	if(blokjescript.id  < Globals.spriteslist.Count){
											for(int i2 = blokjescript.id+1;i2 < Globals.spriteslist.Count;i2++)if(!Globals.scriptslist[i2].startblokje){
												
													
													Globals.scriptslist[i2].nummer = 0;	
													Globals.scriptslist[i2].gameObject.collider.enabled = false;
													Globals.scriptslist[i2].SetBlokjeLeeg();
											}
											while(Globals.spriteslist.Count > blokjescript.id){
												Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
												Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
											}
									print("scriptlist count na zooi "+Globals.scriptslist.Count);		
									}
								}
							}
						}
		}	
	}
	
	/// <summary>
	/// Called when a drag reaches its matching endpoint: paints that endpoint into the path, marks
	/// the colour joined and picks one of three outcomes. With some colour still open it counts a
	/// move and ripples the joined path; with all joined but a cell empty it flashes the empty
	/// cells under FILL BOARD; otherwise it marks the puzzle solved, rates the moves and plays a
	/// board-wide wave.
	/// </summary>
	public void CheckPuzzelOpgelost(int einde_x_map, int einde_y_map){
		bool opgelost = true;
		
		Setblokje(einde_x_map,einde_y_map);
		connectedlist[blokjescript.nummer - 1] = true;
		
		connected = 0;
		// Counts joined colours among the first kleurteller entries.
		for(int i = 0; i < kleurteller; i++) if(connectedlist[i] == opgelost)connected++;	
		if(connected == kleurteller){	// kijken of er weirdo's zijn
				
				connected = 0;
				// Every cell with a colour counts; the board is full when this reaches mapbreedte
				// squared.
				foreach(Blokjescript blokje in Globals.scriptsmap) if(blokje.nummer > 0)connected++;
			if(connected < Globals.mapbreedte * Globals.mapbreedte){
					
					audio.PlayOneShot(halfopgelostgeluid);
					puzzelnummerlabel.text = "FILL BOARD";
					puzzelnummerlabel.Commit();
					foreach(Blokjescript blokje in Globals.scriptsmap){
						if(blokje.nummer == 0){
							blokje.Animeer(0,5);
						
						}
					}
					
					
				}else{
					Globals.puzzelopgelost = true;
					audio.PlayOneShot(joingeluid);
					audio.PlayOneShot(wingeluid);
					puzzelnummerlabel.text = "SOLVED!";
					puzzelnummerlabel.Commit();
					bordjerecord.SetActive(true);
					Debug.Log(aantalmoves);
				
					string woorden = "WELL DONE";
					ster1.SetActive(true);
					ster2.SetActive(false);
					ster3.SetActive(false);
					// One star always, two when the moves including this one are at most 1.2 times
					// the minimum, and three when they equal it. With 5 colours, 5 moves gives
					// three stars, 6 gives two (6 is not above 6.0) and 7 gives one.
					if(!(aantalmoves+1 > minimummoves * 1.2f)){
						woorden = "VERY NICE!";
						
						ster2.SetActive(true);
						
					}
					if(aantalmoves+1 == minimummoves){
						woorden = "PERFECT!";
						ster3.SetActive(true);
					}
					eindbovenlabel.text = woorden;
					eindbovenlabel.Commit();
					eindonderlabel.text = (aantalmoves + 1).ToString();
					eindonderlabel.Commit();
					Globals.SaveRecords();
					int i;
					int j; 
					
					// Wave along anti-diagonals: the first loop covers cells whose column plus row
					// runs 0 to mapbreedte - 1 (offset i + j*(mapbreedte - 1) is row j, column i -
					// j), the second the remaining sums going down-left from the last column. Each
					// delay grows by 0.8 over the cell count, so a 5-wide board steps 0.032 and
					// its last cell starts at 0.768.
					float linksboven = 0 ;
					float schaalfactor = 0.8f/Globals.scriptsmap.Count;
					
					for(i = 0; i < Globals.mapbreedte; i++){
						for(j = 0; j <= i; j++){
							Globals.scriptsmap[i + j*(Globals.mapbreedte - 1)].Animeer(linksboven,8);
							linksboven += schaalfactor;
						}
					}
					for(j = 1; j < Globals.mapbreedte;j++){
						for(i = 0; i < Globals.mapbreedte - j;i++){
							Globals.scriptsmap[(Globals.mapbreedte * (j+1))-1 + i*(Globals.mapbreedte - 1)].Animeer(linksboven,8);
							linksboven += schaalfactor;
						}
					}
					
					// The played count is saved, so the finger timing carries over to later
					// sessions.
					if(Globals.aantalpuzzelsgespeeld == 1) vinger.SetActive(true); 
					if(Globals.aantalpuzzelsgespeeld == 2) vinger.SetActive(false); 
					Globals.aantalpuzzelsgespeeld++;
					PlayerPrefs.SetInt("aantalpuzzelsgespeeld", Globals.aantalpuzzelsgespeeld);
					
				}
			}else{
				
				// Joined but not finished: the path ripples with delays spread over 0.2 in total,
				// and blokjescript, the reached endpoint, gets the final delay of 0.2.
				audio.PlayOneShot(joingeluid);
				aantalmoves++;
				float startbijtellen = 0.0f;
				float schaalfactor = 0.2f/Globals.scriptslist.Count;
				foreach(Blokjescript bj in Globals.scriptslist){
					bj.Animeer(startbijtellen,2);
					startbijtellen += schaalfactor; 
				}
				
				blokjescript.Animeer(startbijtellen,2); 
				
				
			}
			
			// Ends the drag walk and blocks further extension until the next press.
			pathgetekend = true;
			stop = true;
			
	}
	
	/// <summary>
	/// Paints cell (x_map, y_map) with the brush picked up in MouseDown, gives it the next id on
	/// the active path and appends the references GetblokjeScript last found. It then hands the
	/// cell two back, the previous cell and the new cell to BerekenTussenPijpen to choose pipe
	/// sprites.
	/// </summary>
	public void Setblokje(int x_map, int y_map){
		Globals.blokjesmap[(y_map * Globals.mapbreedte) + x_map].gameObject.collider.enabled  = true;
		Globals.spritesmap[(y_map * Globals.mapbreedte) + x_map].color = blokkleur;
		Globals.spritesmap[(y_map * Globals.mapbreedte) + x_map].SetSprite(sprite_id);
		
		teller++;
		// After the increment, teller equals the new entry's index once it is appended, keeping id
		// and list position equal.
		Globals.scriptsmap[(y_map * Globals.mapbreedte) + x_map].id = teller;
		Globals.scriptsmap[(y_map * Globals.mapbreedte) + x_map].nummer = nummer;					//blokje op map aanpassen
		print("t "+teller);
		// Selects this colour's lists again, since GetblokjeScript may have switched to another
		// colour's lists while cutting it.
		Globals.SetArrays(nummer);
		
		Globals.scriptslist.Add(blokjescript);
		Globals.spriteslist.Add(spritescript);
		print("scriptslist.Count "+Globals.scriptslist.Count);
			
		int x0  = Globals.scriptslist[teller-1].GetComponent<Blokjescript>().xstart;
		int y0  = Globals.scriptslist[teller-1].GetComponent<Blokjescript>().ystart;
		
		print("x1 "+x0);
		print("y1 "+y0);
		
		int x2  = Globals.scriptslist[teller].GetComponent<Blokjescript>().xstart;
		int y2  = Globals.scriptslist[teller].GetComponent<Blokjescript>().ystart;
		int x1 = 0;
		int y1 = 0;
		// With fewer than three entries there is no cell two back, and zeros are passed.
		if(Globals.scriptslist.Count >= 3){
			x1 = Globals.scriptslist[teller-2].GetComponent<Blokjescript>().xstart;
			y1 = Globals.scriptslist[teller-2].GetComponent<Blokjescript>().ystart;
		}
		
		// The two-back cell is passed first, so inside BerekenTussenPijpen x0 is two back, x1 the
		// previous cell and x2 the new one.
		BerekenTussenPijpen(x1,y1,x0,y0,x2,y2);
	}
	
	/// <summary>
	/// Chooses pipe sprites from three consecutive path cells, with y counting downward. The middle
	/// cell becomes a bend when the outer cells differ on both axes, otherwise a vertical or
	/// horizontal pipe, and the new cell gets a straight pipe along its step. On the first step
	/// from an endpoint (teller 1) the endpoint gets a start sprite facing the step; a new cell
	/// that is itself an endpoint gets one facing back.
	/// </summary>
	public void BerekenTussenPijpen(int x0, int y0, int x1, int y1, int x2, int y2){
		
		
		if(Globals.scriptslist.Count >= 3){
		
		// Example: two-back (0,1), middle (1,1), new (1,0) is a right-then-up turn; x2 > x0, y2 <
		// y0 and x2 == x1, so the middle cell gets pipe krom 3.
		if(x2 > x0 && y2 < y0){
			if(x2 == x1)Globals.scriptslist[teller-1].GetComponent<Blokjescript>().SetSprite(x1,y1,"pipe krom 3");
			if(y2 == y1)Globals.scriptslist[0].GetComponent<Blokjescript>().SetSprite(x1,y1,"pipe krom 1");
			
		}
		if(x2 < x0 && y2 < y0){
				if(y2 == y1)Globals.scriptslist[teller-1].GetComponent<Blokjescript>().SetSprite(x1,y1,"pipe krom 2");
			if(x2 == x1)Globals.scriptslist[0].GetComponent<Blokjescript>().SetSprite(x1,y1,"pipe krom 4");
			
		}
		if(x2 > x0 && y2 > y0){
				if(x2 == x1)Globals.scriptslist[teller-1].GetComponent<Blokjescript>().SetSprite(x1,y1,"pipe krom 2");
			if(y2 == y1)Globals.scriptslist[teller-1].GetComponent<Blokjescript>().SetSprite(x1,y1,"pipe krom 4");
			
		}
		if(x2 < x0 && y2 > y0){
				if(y2 == y1)Globals.scriptslist[teller-1].GetComponent<Blokjescript>().SetSprite(x1,y1,"pipe krom 3");
			if(x2 == x1)Globals.scriptslist[teller-1].GetComponent<Blokjescript>().SetSprite(x1,y1,"pipe krom 1");
		}
		
		}
		// Straight through: the same column on both outer cells gives the middle cell a vertical
		// pipe, the same row a horizontal one.
		if(x2 == x0)Globals.scriptslist[teller-1].GetComponent<Blokjescript>().SetSprite(x1,y1,"pipe vertikaal");
		if(y2 == y0)Globals.scriptslist[teller-1].GetComponent<Blokjescript>().SetSprite(x1,y1,"pipe horizontaal");
		int x;
		int y;
		// The new cell's pipe follows its step from the middle cell; on the first step the
		// endpoint gets start4 for left, start2 for right, start3 for down and start1 for up.
		if(x2 < x1){
			
			Globals.scriptslist[teller].GetComponent<Blokjescript>().SetSprite(x2,y2,"pipe horizontaal");
			if(teller == 1){
				x  = Globals.scriptslist[0].GetComponent<Blokjescript>().xstart;
				y  = Globals.scriptslist[0].GetComponent<Blokjescript>().ystart;
				Globals.scriptslist[0].GetComponent<Blokjescript>().SetSprite(x,y,"start4");
			}
		}
		if(x2 > x1){
			Globals.scriptslist[teller].GetComponent<Blokjescript>().SetSprite(x2,y2,"pipe horizontaal");
			if(teller == 1){
				 x  = Globals.scriptslist[0].GetComponent<Blokjescript>().xstart;
				 y  = Globals.scriptslist[0].GetComponent<Blokjescript>().ystart;
				Globals.scriptslist[0].GetComponent<Blokjescript>().SetSprite(x,y,"start2");
			}
		}
		if(y2 > y1){
			Globals.scriptslist[teller].GetComponent<Blokjescript>().SetSprite(x2,y2,"pipe vertikaal");
			if(teller == 1){
				 x  = Globals.scriptslist[0].GetComponent<Blokjescript>().xstart;
				 y  = Globals.scriptslist[0].GetComponent<Blokjescript>().ystart;
				Globals.scriptslist[0].GetComponent<Blokjescript>().SetSprite(x,y,"start3");
			}
		}
		if(y2 < y1){
			Globals.scriptslist[teller].GetComponent<Blokjescript>().SetSprite(x2,y2,"pipe vertikaal");
			if(teller == 1){
				 x  = Globals.scriptslist[0].GetComponent<Blokjescript>().xstart;
				 y  = Globals.scriptslist[0].GetComponent<Blokjescript>().ystart;
				Globals.scriptslist[0].GetComponent<Blokjescript>().SetSprite(x,y,"start1");
			}
		}
		print("b");
		// An endpoint that is reached faces back toward the middle cell, so arriving while moving
		// right gives start4, the same sprite an endpoint leaving leftward gets.
		if(Globals.scriptslist[teller].GetComponent<Blokjescript>().startblokje){
			
			print("st");
			if(x2 > x1)Globals.scriptslist[0].GetComponent<Blokjescript>().SetSprite(x2,y2,"start4");
			if(x2 < x1)Globals.scriptslist[0].GetComponent<Blokjescript>().SetSprite(x2,y2,"start2");
			if(y2 < y1)Globals.scriptslist[0].GetComponent<Blokjescript>().SetSprite(x2,y2,"start3");
			if(y2 > y1)Globals.scriptslist[0].GetComponent<Blokjescript>().SetSprite(x2,y2,"start1");
		}
	}
	
	/// <summary>
	/// Builds the board once per scene: finds the current puzzle's line to read the board width,
	/// sizes cells to the screen, replaces all cell and background clones, and places the bars,
	/// labels, buttons and tutorial finger around the board. The width stays fixed for the scene;
	/// TekenPuzzel reloads the scene when a puzzle needs another width.
	/// </summary>
	public void TekenLevel1keer(){	//gebruik english!
		index = 0;
		Globals.scherm = Globals.puzzelnummer /36;
		
		int getal = Globals.puzzelnummer %36;
		
		
		getal = puzzeltabel[getal] + Globals.scherm *36;
		
		// Skips that many carriage returns (code 13) to reach the puzzle's line; for any line
		// after the first, one more character after the carriage return is skipped.
		ZetIndex(getal,13);
		if(getal > 0)index++;
		Globals.mapbreedte = GetGetal();
		print("mapbreedte bij tekenlevel1keer " + Globals.mapbreedte);
		
	
		index = 0;
		
		// Doubling the top-right corner's world coordinates gives the visible width and height,
		// which holds when the camera is centred on the origin.
		float schermbreedte = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width,Screen.height)).x;
		float schermhoogte = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width,Screen.height)).y;
		
		schermbreedte *=2;
		schermhoogte *=2;
		
		float ratio = schermhoogte / schermbreedte;
		
		
		float bordwidth;
		// Height over width below 1.49 counts as wide and the board takes two thirds of the
		// height; taller screens give it the full width. Example: 10 by 16 units has ratio 1.6, so
		// the board is 10 wide.
		if(ratio < 1.49f){	//landscape
			bordwidth =  schermhoogte*2/3;
		}else{	//portrait
			
			bordwidth = schermbreedte;
		}
	
		// With a 10-unit board and 5 columns each cell is 2 units.
		Globals.blokjew = bordwidth / Globals.mapbreedte;
		
		float spritebreedte = (eentje.GetComponent(typeof(tk2dSprite)) as tk2dSprite).GetBounds().size.x;
		// Scale factor that makes one template sprite span exactly one cell.
		float ratiow = Globals.blokjew / spritebreedte;
		
		eentje.transform.localScale = new Vector3(ratiow,ratiow,1);
		// Clones from an earlier build are destroyed before the lists are cleared, so none are
		// left behind.
		if(Globals.blokjesmap.Count > 0){
		foreach (GameObject obj in Globals.blokjesmap) {
    				Destroy(obj);
			} 
		}
		if(Globals.achtergrondblokjesmap.Count > 0){
		foreach (GameObject obj in Globals.achtergrondblokjesmap) {
    				Destroy(obj);
			} 
		}
		Globals.achtergrondblokjesmap.Clear();
		Globals.spritesmap.Clear();
		Globals.scriptsmap.Clear();
		Globals.blokjesmap.Clear();
		
		Vector3 pos;
		int i;
		int j;
		// Centre of the top-left cell: half a board left and up from the origin, moved in by half
		// a cell. Example: 5 cells of 2 units gives (-4, 4).
		Vector2 linkerbordhoek = new Vector2(-((Globals.mapbreedte * Globals.blokjew) / 2) + (Globals.blokjew /2),(Globals.mapbreedte * Globals.blokjew / 2) - (Globals.blokjew /2));
		print("linkerbordhoek.y "+linkerbordhoek.y+(Globals.blokjew/2));
		// Cells are created row-major, so index = row * mapbreedte + column matches the offsets
		// used everywhere else; each starts transparent with its collider off at depth 10.
		for (i = 0; i < (Globals.mapbreedte * Globals.mapbreedte); i++){
			
			pos  = new Vector3(linkerbordhoek.x + (i % Globals.mapbreedte) * Globals.blokjew,linkerbordhoek.y - Mathf.FloorToInt(i / Globals.mapbreedte) * Globals.blokjew,10);
			clone = (GameObject)Instantiate(eentje, pos, transform.rotation);
			
			
			Globals.spritesmap.Add((tk2dSprite)clone.GetComponent(typeof(tk2dSprite)));
			Globals.scriptsmap.Add ((Blokjescript)clone.GetComponent(typeof(Blokjescript)));
			clone.collider.enabled = false;
			(clone.GetComponent(typeof(tk2dSprite)) as tk2dSprite).color = new Color(1,1,1,0);
			Globals.blokjesmap.Add(clone);
			
		}
		eentje_achtergrond.transform.localScale = new Vector3(ratiow,ratiow,1);
		
		Vector2 achtergrondbordhoek = Vector2.zero;
		
		float extrawidth = (schermbreedte - bordwidth) / 2;
		float extraheight = (schermhoogte - bordwidth) / 2;
		
		// Margin in whole cells on each side, rounded up: a 3-unit margin with 2-unit cells gives
		// round(1.5 + 0.5) = 2.
		int extrawidthaantalblokjes = (int)Mathf.Round(extrawidth/Globals.blokjew + 0.5f );
		int extraheightaantalblokjes = (int)Mathf.Round(extraheight/Globals.blokjew + 0.5f );	
		
		int maxi = extrawidthaantalblokjes * 2 + Globals.mapbreedte;
		int maxj = extraheightaantalblokjes * 2 + Globals.mapbreedte;
		
		int startiloop = extrawidthaantalblokjes;
		int startjloop = extraheightaantalblokjes;
		
		int endiloop = maxi - extrawidthaantalblokjes - 1;
		int endjloop = maxj - extraheightaantalblokjes -1;
		
		achtergrondbordhoek.x = linkerbordhoek.x - extrawidthaantalblokjes*Globals.blokjew;
		achtergrondbordhoek.y = linkerbordhoek.y + extraheightaantalblokjes*Globals.blokjew;
		
		for (j = 0; j < maxj; j++){
			for (i = 0; i < maxi; i++){
				
				pos  = new Vector3(achtergrondbordhoek.x + i * Globals.blokjew,achtergrondbordhoek.y - j * Globals.blokjew,12);
				// Only the board region of the padded grid is filled, so background tiles sit
				// under the cells; with a margin of 2 and width 5, columns 2 to 6 get tiles.
				if(i >= startiloop && j >= startjloop && i <= endiloop && j <= endjloop){
				(eentje_achtergrond.GetComponent(typeof(tk2dSprite)) as tk2dSprite).SetSprite("platje6 h 180");
				(eentje_achtergrond.GetComponent(typeof(tk2dSprite)) as tk2dSprite).color = new Color(1,1,1,1);
				// The template itself is restyled before cloning, so each clone copies that sprite
				// and tint.
				clone = (GameObject)Instantiate(eentje_achtergrond, pos, transform.rotation);
				Globals.achtergrondblokjesmap.Add(clone);
				}
			}
		}
		
		float ratioliggend = (bordwidth +  Globals.blokjew *2) / balkonder.renderer.bounds.size.x;
		float helftehoogtebalk = balkonder.renderer.bounds.size.y / 2;
		
		// Places the bottom bar's centre half its height below the board, so its top edge meets
		// the board's lower edge; the top bar mirrors this above.
		float onderkant = -(bordwidth / 2) * 1.0f - helftehoogtebalk;
		Vector3 bpos = balkonder.transform.position;
		bpos.y = onderkant;
		balkonder.transform.position = bpos;
		
		float bovenkant = (bordwidth / 2) * 1.0f + helftehoogtebalk;
		Vector3 bbpos = balkboven.transform.position;
		bbpos.y = bovenkant;
		balkboven.transform.position = bbpos;
		
		
		// The label sits above the board by 12 percent of the total leftover height, and the
		// button row 20 percent of it below.
		float puzzelnummerlabelhoogte = (bordwidth / 2) + (schermhoogte - bordwidth) * 0.12f;
		Vector3 puzzelnummerlabelpos = puzzelnummerlabel.transform.position;
		puzzelnummerlabelpos.y = puzzelnummerlabelhoogte;
		puzzelnummerlabel.transform.position = puzzelnummerlabelpos;
		
		float knoppenpos = -(bordwidth / 2) - (schermhoogte - bordwidth) * 0.2f;
		Vector3 knoppenbordpos = knoppen.transform.position;
		knoppenbordpos.y = knoppenpos;
		knoppen.transform.position = knoppenbordpos;
		
		// Puts the tutorial finger near the bottom-left cell: 0.7 of a cell in from the left edge
		// and 0.2 of a cell up from the bottom edge.
		float vingerx = -(bordwidth / 2) + Globals.blokjew * 0.7f;
		Vector3 vingerpos = vingertutorial.transform.position;
		vingerpos.x = vingerx ;
		vingertutorial.transform.position = vingerpos;
		
		float vingery = -(bordwidth / 2) + Globals.blokjew * 0.2f;
		Vector3 vingerpos2 = vingertutorial.transform.position;
		vingerpos2.y = vingery ;
		vingertutorial.transform.position = vingerpos2;
		
		
		
		
		
		// Publishes board size, cell size and one-cell step vectors as PlayMaker global variables;
		// incy points up in world space, which is one row up on the board.
		FsmVariables.GlobalVariables.GetFsmFloat("bordwidth").Value = bordwidth;
		FsmVariables.GlobalVariables.GetFsmFloat("blokjew").Value = Globals.blokjew;
		
		FsmVariables.GlobalVariables.GetFsmVector3("incx").Value = new Vector3(Globals.blokjew,0,0);
		FsmVariables.GlobalVariables.GetFsmVector3("decx").Value = new Vector3(-Globals.blokjew,0,0);
		FsmVariables.GlobalVariables.GetFsmVector3("incy").Value = new Vector3(0,Globals.blokjew,0);
		FsmVariables.GlobalVariables.GetFsmVector3("decy").Value = new Vector3(0,-Globals.blokjew,0);
		
		Debug.Log("blokjew "+Globals.blokjew);
		
	}
	
	/// <summary>
	/// Spends one hint and draws the first unsolved colour's full solution path, making each of its
	/// cells a fixed block that drags cannot pass or reshape. Any other colour crossing those cells
	/// is cut and marked unjoined, and the result goes through CheckPuzzelOpgelostNaHint.
	/// </summary>
	public void GeefHint2(){
		aantalhints--;
		aantalhintslabel.text = aantalhints.ToString();
		aantalhintslabel.Commit();
		PlayerPrefs.SetInt("aantalhints", aantalhints);
		// At zero the count label gives way to the lamp, as in Start.
		if(aantalhints == 0){
			aantalhintslabel.active = false;
			lampje.SetActive(true);
		}
		int i;
		int j;
		bool loop = true;
		int t = 1;
		int offset;
		
		// Finds colour t by walking the solution: at each -1 it moves on only if that colour is
		// joined, and a cell not holding colour t also stops the walk. Example: with colour 1
		// drawn as the solution and joined, and colour 2 not, t ends at 2.
		for (j = 0; j < pteller; j++) {
		offset = puzzel[j];
			if (offset == -1) {
				if (!connectedlist[t-1]) {
					break;
				}
				t++;
			}else if (((Blokjescript)Globals.blokjesmap[offset].GetComponent(typeof(Blokjescript))).nummer != t) {
				loop = false;
				break;
			}
		}
		
		//verwijder tmp list	
		Globals.SetArrays(t);
		
	             	// Empties colour t's drawn path except entry 0 and cuts the lists to that one
	             	// entry.
	             	for(i = 1;i < Globals.spriteslist.Count;i++){
			
				
					Globals.scriptslist[i].nummer = 0;
					Globals.scriptslist[i].gameObject.collider.enabled = false;
				
			}
			
			for(i = 1;i < Globals.spriteslist.Count;i++){
				Globals.scriptslist[i].SetBlokjeLeeg();
			}
			while(Globals.spriteslist.Count > 1){
			
				Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
				Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
			}
			
			
		
		
		
		 // Moves i past t - 1 separators to colour t's first solution cell; for t = 1 it stays 0.
		 j = 1;
		for (i = 0; j < t; i++) 
			if (puzzel[i] == -1) {
				j++;
			}
		
		//tmp list maken
		
		
		Globals.spriteslist.Clear();			// tmp list maken
		Globals.scriptslist.Clear();
		
		// The lists are rebuilt from the solution, so teller restarts at 0 and tracks each entry's
		// index.
		teller = 0;
		int x = 0;
		int y = 0;
		int x0 = 0;
		int y0 = 0;
		int x2 = 0;
		int y2 = 0;
		// Walks colour t's solution cells up to the next -1, appending them in order from its
		// first endpoint.
		while (puzzel[i] != -1) {
			offset = puzzel[i];
			
			blokjescript = Globals.scriptsmap[offset];
			
							// A solution cell held by another colour cuts that colour back to
							// before this cell and marks it unjoined, as GetblokjeScript does.
							if(blokjescript.nummer >0){
							if(blokjescript.nummer != t){
									
										connectedlist[blokjescript.nummer - 1] = false;
										
										
										Globals.SetArrays(blokjescript.nummer);
										
						//eerst tmp scriptlist opruimen
									 	if(blokjescript.id  < Globals.spriteslist.Count){
											for(int i2 = blokjescript.id+1;i2 < Globals.spriteslist.Count;i2++)if(!Globals.scriptslist[i2].startblokje){
												
													
													Globals.scriptslist[i2].nummer = 0;	
													Globals.scriptslist[i2].gameObject.collider.enabled = false;
													Globals.scriptslist[i2].SetBlokjeLeeg();
											}
											while(Globals.spriteslist.Count > blokjescript.id){
												Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
												Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
											}
									print("scriptlist count na zooi "+Globals.scriptslist.Count);		
									}
								}
						}		
							
							
			// Selects colour t's lists again after possibly cutting another colour.
			Globals.SetArrays(t);
			
			
			Globals.blokjesmap[offset].gameObject.collider.enabled  = false;
			Globals.scriptsmap[offset].nummer = t;
			Globals.spritesmap[offset].color = colortabel[t - 1];
			Globals.spriteslist.Add(Globals.spritesmap[offset]);
			Globals.scriptslist.Add(Globals.scriptsmap[offset]);
			// From the second entry on, the new cell gets a straight pipe along its step;
			// endpoints keep their sprite.
			if(Globals.scriptslist.Count >= 2){
						x0  = Globals.scriptslist[teller-1].GetComponent<Blokjescript>().xstart;
						y0  = Globals.scriptslist[teller-1].GetComponent<Blokjescript>().ystart;
						x2  = Globals.scriptslist[teller].GetComponent<Blokjescript>().xstart;
						y2  = Globals.scriptslist[teller].GetComponent<Blokjescript>().ystart;
						
						
						if(!Globals.scriptsmap[offset].startblokje){
						
								if(x2 < x0)Globals.scriptslist[teller].GetComponent<Blokjescript>().SetSprite(x2,y2,"pipe horizontaal");
								if(x2 > x0)Globals.scriptslist[teller].GetComponent<Blokjescript>().SetSprite(x2,y2,"pipe horizontaal");
								if(y2 > y0)Globals.scriptslist[teller].GetComponent<Blokjescript>().SetSprite(x2,y2,"pipe vertikaal");
								if(y2 < y0)Globals.scriptslist[teller].GetComponent<Blokjescript>().SetSprite(x2,y2,"pipe vertikaal");
					}
			}
			// x and y hold the cell two back from the third entry on.
			if(Globals.scriptslist.Count >= 3){
				x  = Globals.scriptslist[teller-2].GetComponent<Blokjescript>().xstart;
				y  = Globals.scriptslist[teller-2].GetComponent<Blokjescript>().ystart;
			}
			if(Globals.scriptslist.Count >= 2){
				BerekenTussenPijpen(x,y,x0,y0,x2,y2);	
			}
			
			// With the collider off, a hinted cell cannot be pressed, and startblokje makes the
			// drag walk stop on it for other colours.
			Globals.scriptsmap[offset].startblokje = true;
			connectedlist[t-1] = true;
		      	
		      	
		      	// teller advances after the entry is used, so it equals the index of the next
		      	// entry.
		      	teller++;
		      	i++;
			print("spriteslist count "+ Globals.spriteslist.Count);
		      	
		      	
		}
		
		
		CheckPuzzelOpgelostNaHint();
	}
	
	/// <summary>
	/// Same outcome logic as CheckPuzzelOpgelost without painting an endpoint: blokjescript is the
	/// last solution cell the hint placed, and its colour is marked joined before counting.
	/// </summary>
	public void CheckPuzzelOpgelostNaHint(){
		
		bool opgelost = true;
		
		connectedlist[blokjescript.nummer - 1] = true;
		
		connected = 0;
		for(int i = 0; i < kleurteller; i++) if(connectedlist[i] == opgelost)connected++;	
		if(connected == kleurteller){	// kijken of er weirdo's zijn
				connected = 0;
				foreach(Blokjescript blokje in Globals.scriptsmap) if(blokje.nummer > 0)connected++;
			if(connected < Globals.mapbreedte * Globals.mapbreedte){
					
					audio.PlayOneShot(halfopgelostgeluid);
					puzzelnummerlabel.text = "FILL BOARD";
					puzzelnummerlabel.Commit();
					foreach(Blokjescript blokje in Globals.scriptsmap){
						if(blokje.nummer == 0){
							
							blokje.Animeer(0,5);
						
						}
					}
					
					
				}else{
					Globals.puzzelopgelost = true;
					audio.PlayOneShot(joingeluid);
					audio.PlayOneShot(wingeluid);
					puzzelnummerlabel.text = "SOLVED!";
					puzzelnummerlabel.Commit();
					bordjerecord.SetActive(true);
					
					Debug.Log(aantalmoves);
				
					string woorden = "WELL DONE";
					ster1.SetActive(true);
					ster2.SetActive(false);
					ster3.SetActive(false);
					if(!(aantalmoves+1 > minimummoves * 1.2f)){
						woorden = "VERY NICE!";
						
						ster2.SetActive(true);
						
					}
					if(aantalmoves+1 == minimummoves){
						woorden = "PERFECT!";
						
						ster3.SetActive(true);
					}
					eindbovenlabel.text = woorden;
					eindbovenlabel.Commit();
					eindonderlabel.text = (aantalmoves + 1).ToString();
					eindonderlabel.Commit();
					Globals.SaveRecords();
					
					//animatie
					
					int i;
					int j; 
					
					float linksboven = 0 ;
					float schaalfactor = 0.8f/Globals.scriptsmap.Count;
					
					for(i = 0; i < Globals.mapbreedte; i++){
						for(j = 0; j <= i; j++){
							Globals.scriptsmap[i + j*(Globals.mapbreedte - 1)].Animeer(linksboven,8);
							linksboven += schaalfactor;
						}
					}
					for(j = 1; j < Globals.mapbreedte;j++){
						for(i = 0; i < Globals.mapbreedte - j;i++){
							Globals.scriptsmap[(Globals.mapbreedte * (j+1))-1 + i*(Globals.mapbreedte - 1)].Animeer(linksboven,8);
							linksboven += schaalfactor;
						}
					}
					
					if(Globals.aantalpuzzelsgespeeld == 1) vinger.SetActive(true); 
					if(Globals.aantalpuzzelsgespeeld == 2) vinger.SetActive(false); 
					Globals.aantalpuzzelsgespeeld++;
					PlayerPrefs.SetInt("aantalpuzzelsgespeeld", Globals.aantalpuzzelsgespeeld);
					
				}
			}else{
				
				audio.PlayOneShot(joingeluid);
				aantalmoves++;
				float startbijtellen = 0.0f;
				float schaalfactor = 0.2f/Globals.scriptslist.Count;
				foreach(Blokjescript bj in Globals.scriptslist){
					bj.Animeer(startbijtellen,2); 
					startbijtellen += schaalfactor; 
				}
				
				blokjescript.Animeer(startbijtellen,2); 
				
				
			}
			
			pathgetekend = true;
			stop = true;
			
	}
	
	
	/// <summary>
	/// Applies a hint from puzzel_oplossing, read as a colour number per cell. The first cell whose
	/// colour differs from the table picks the colour, whose drawn path is emptied beyond entry 0.
	/// Then each cell the table gives that colour is set to it with its sprite, shadows and
	/// endpoint flag, cutting any other colour found there.
	/// </summary>
	public void GeefHint(){
		int teller2 = 0;
		int offset = 9999;
		foreach (GameObject obj in Globals.blokjesmap) {
			offset = puzzel_oplossing[teller2];
			// When every cell matches, offset keeps the last cell's table value.
			if(offset !=  ((Blokjescript)obj.GetComponent(typeof(Blokjescript))).nummer) 	break;
			teller2++;
			
		}	
		
		nummer =offset;
		Globals.SetArrays(offset);
		
		
             for(int i2 = 1;i2 < Globals.spriteslist.Count;i2++){
			
				
					Globals.scriptslist[i2].nummer = 0;
					Globals.scriptslist[i2].gameObject.collider.enabled = false;
				
			}
			
			for(int i3 = 1;i3 < Globals.spriteslist.Count;i3++){
				Globals.scriptslist[i3].SetBlokjeLeeg();
			}
		
		
		
		
		teller2 = 0;
		teller = 0;
		for(int i = 0; i < Globals.mapbreedte * Globals.mapbreedte; i++)if(puzzel_oplossing[i] == offset){
			
			int x = i%Globals.mapbreedte;
			int y = Mathf.FloorToInt(i/Globals.mapbreedte);
			
			print(x);
			print(y);
			
				//kijken of er een connect al bestaat
				blokjescript = Globals.scriptsmap[i];
				
			
							if(blokjescript.nummer >0){
							if(blokjescript.nummer != nummer){
									
										connectedlist[blokjescript.nummer - 1] = false;
										
										
										Globals.SetArrays(blokjescript.nummer);
										
						//eerst tmp scriptlist opruimen
						 	if(blokjescript.id  < Globals.spriteslist.Count){
									for(int i2 = blokjescript.id+1;i2 < Globals.spriteslist.Count;i2++){
										
											
											Globals.scriptslist[i2].nummer = 0;
											Globals.scriptslist[i2].gameObject.collider.enabled = false;
											
									}
										
									for(int i3 = blokjescript.id+1;i3 < Globals.spriteslist.Count;i3++){
										
											
											
											Globals.scriptslist[i3].SetBlokjeLeeg();
											
									}
										while(Globals.spriteslist.Count > blokjescript.id){
											Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
											Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
										}
										
										
									// After a cut, the remaining cells of the cut colour except
									// entry 0 are made semi-transparent with alpha 0.5.
									for(int i2 = 1;i2 < Globals.spriteslist.Count;i2++)
											(Globals.spriteslist[i2]).color = new Color(1,1,1,alpha);
										
										print("scriptlist count na zooi "+Globals.scriptslist.Count);	
										}
									}
						}		
							
			Globals.blokjesmap[i].gameObject.collider.enabled  = false;
			Globals.scriptsmap[i].nummer = offset;
			Globals.spritesmap[i].SetSprite(kleurtabel[offset - 1]);
			Globals.scriptsmap[i].SetSchaduwen();
			Globals.spritesmap[i].color = new Color(1,1,1,1);
			Globals.scriptsmap[i].startblokje = true;
			connectedlist[offset - 1] = true;
		}
		
	}

	
    	/// <summary>
    	/// Advances index past aantal occurrences of the character with code asciicode, leaving it
    	/// just after the last one. With aantal 0 index is unchanged, and if the character runs out
    	/// the string indexer throws.
    	/// </summary>
    	public void ZetIndex(int aantal, int asciicode){
		char letter = puzzelstring[0];
		for(int i = 0; i < aantal; i++) {
			while(true){
				letter = puzzelstring[index];
				index++;
				if(letter == asciicode)break;
			}
		}
	}
	
	/// <summary>
	/// Resets the board and lays out the current puzzle's endpoints from its pack line: board
	/// width, a semicolon, then solution cell offsets with -1 between colours. The first offset and
	/// each one after a -1 start a colour, and each one before a -1 ends it. If the width differs
	/// from the built board, the scene is reloaded instead.
	/// </summary>
	public void TekenPuzzel( ){	//gebruik english!
		
		
		// Requests one interstitial and holds off further requests until the Plaat handler shows
		// it and clears the flag.
		if(!interstitialloaded){
			AdmobAd.Instance().LoadInterstitialAd(true);
			interstitialloaded = true;
		}
		aantalmoves = 0;
		minimummoves = 0;
		int i;
		
		for (i= 0; i < 256; i++) puzzel[i] = 0;
		
		for(i = 0;i<16;i++) connectedlist[i] = false;
		Globals.ClearArrays();
		
		
		// All cells return to empty, id 0 and non-endpoint before the new endpoints are set.
		foreach(Blokjescript blok in Globals.scriptsmap){
					blok.nummer =0;
					blok.id = 0;
					blok.startblokje = false;
					blok.SetBlokjeLeeg();
					blok.Init();
			
				}

		
		connected = 0;
		
		index = 0;
		
		int getal;
		Globals.scherm = Globals.puzzelnummer / 36;
		int nr = Globals.puzzelnummer %36;
		print("nr = "+nr);
		
		nr = puzzeltabel[nr]  + Globals.scherm *36;
		
		
		ZetIndex(nr,13);
		
		if(nr >0)index++;
		getal = GetGetal();
		
		
		print("mapbreedte "+getal);
		// Loading the scene rebuilds the grid through Start with the new width in
		// Globals.mapbreedte, and this call returns without drawing.
		if(getal != Globals.mapbreedte){
			
			Globals.mapbreedte = getal;
			print("getal "+getal);
			print("mapbreedte "+Globals.mapbreedte);
			
			Application.LoadLevel("PuzzelScene2");
			return;
		}
		
		// Skips past the semicolon (code 59) that ends the width field.
		ZetIndex(1,59);
		
		char letter = puzzelstring[index];
		
		pteller = 0;
		// Reads numbers up to the carriage return ending the line; GetGetal's -2 results are not
		// stored.
		while(letter != '\x0D'){
			letter = puzzelstring[index];
			
			getal = GetGetal();
			
			if(getal != -2){
			puzzel[pteller] = getal;
		
		
			pteller++;
			}
		}
		// Terminates the list so later scans stop here.
		puzzel[pteller] = -1;
		
		kleurteller = 1;
		GameObject blokje = null;
		// The first value is the start endpoint of colour 1.
		getal = puzzel[0];
				blokje = Globals.blokjesmap[getal];
				(blokje.GetComponent(typeof(tk2dSprite)) as tk2dSprite).SetSprite(kleurtabel[1]);
								(blokje.GetComponent(typeof(tk2dSprite)) as tk2dSprite).color = colortabel[kleurteller - 1];
								(blokje.GetComponent(typeof(Blokjescript)) as Blokjescript).nummer = kleurteller;
								(blokje.GetComponent(typeof(Blokjescript)) as Blokjescript).startblokje = true;
							blokje.collider.enabled = true;
							
							
							
							
		
		for(i = 0; i < pteller; i++)
			if(puzzel[i] == -1){
				
				// At each separator the previous value ends the current colour and the next one
				// starts the following colour, under the next colour number.
				getal = puzzel[i-1];
				blokje = Globals.blokjesmap[getal];
				(blokje.GetComponent(typeof(tk2dSprite)) as tk2dSprite).SetSprite(kleurtabel[1]);
								(blokje.GetComponent(typeof(tk2dSprite)) as tk2dSprite).color = colortabel[kleurteller - 1];
								(blokje.GetComponent(typeof(Blokjescript)) as Blokjescript).nummer = kleurteller;
								(blokje.GetComponent(typeof(Blokjescript)) as Blokjescript).startblokje = true;
							blokje.collider.enabled = true;
							kleurteller++;
				getal = puzzel[i+1];
				blokje = Globals.blokjesmap[getal];
				(blokje.GetComponent(typeof(tk2dSprite)) as tk2dSprite).SetSprite(kleurtabel[1]);
								(blokje.GetComponent(typeof(tk2dSprite)) as tk2dSprite).color = colortabel[kleurteller - 1];
								(blokje.GetComponent(typeof(Blokjescript)) as Blokjescript).nummer = kleurteller;
								(blokje.GetComponent(typeof(Blokjescript)) as Blokjescript).startblokje = true;
							blokje.collider.enabled = true;
				
			}
			// The last colour's end is read from pteller - 2, and the final parsed value is
			// replaced by -1. Example: parsed 0, 1, -1, 3, 4, 7 gives colour 1 ends 0 and 1,
			// colour 2 ends 3 and 4, and the 7 becomes -1.
			getal = puzzel[pteller-2];
			blokje = Globals.blokjesmap[getal];
			(blokje.GetComponent(typeof(tk2dSprite)) as tk2dSprite).SetSprite(kleurtabel[1]);
								(blokje.GetComponent(typeof(tk2dSprite)) as tk2dSprite).color = colortabel[kleurteller - 1];
								(blokje.GetComponent(typeof(Blokjescript)) as Blokjescript).nummer = kleurteller;
								(blokje.GetComponent(typeof(Blokjescript)) as Blokjescript).startblokje = true;
								blokje.collider.enabled = true;
			// One link per colour is the least possible, so the colour count is the move target.
			minimummoves = kleurteller;
			puzzel[pteller-1] = -1;
		foreach(Blokjescript blok in Globals.scriptsmap)
			if(blok.startblokje)blok.SetSchaduwen();
		
		puzzelnummerlabel.text = "PUZZLE "+ (Globals.puzzelnummer+1).ToString();
		puzzelnummerlabel.Commit();
		aantalhintslabel.text = aantalhints.ToString();
		aantalhintslabel.Commit();
		print(pteller);
		print(kleurteller);
		// After a solved puzzle the rating panel shows when the played count is exactly 6, and at
		// every multiple of 30 while didrate is unset.
		if(Globals.puzzelopgelost){
			if(Globals.aantalpuzzelsgespeeld == 6) ratingbordje.SetActive(true); 
			if(!PlayerPrefs.HasKey("didrate") && Globals.aantalpuzzelsgespeeld % 30 == 0) ratingbordje.SetActive(true); 
		}
		// Cleared so the next Plaat press shows no interstitial until this puzzle is solved.
		Globals.puzzelopgelost = false;
	}

	public void InterstitialLoaded(){
		
	}
	
	public void InterstitialNotLoaded(){
	}
	
	/// <summary>
	/// Hides the solved panels and draws the puzzle whose number the Plaat handler has already
	/// advanced.
	/// </summary>
	public void InterstitialShowed(){
		
		plaat.SetActive(false);
		bordjerecord.SetActive(false);
		TekenPuzzel();
	}
	
	/// <summary>
	/// Adds 5 hints, shows the count instead of the lamp, closes the hint panel and saves the
	/// total; TwintigHints and VeertigHints do the same with 20 and 40.
	/// </summary>
	public void VijfHints(){
		
		aantalhints += 5;
		aantalhintslabel.active = true;
		aantalhintslabel.text = aantalhints.ToString();
		aantalhintslabel.Commit();
		lampje.SetActive(false);
		bordjehints.SetActive(false);
		PlayerPrefs.SetInt("aantalhints", aantalhints);
	}
	
	public void TwintigHints(){
		
		aantalhints += 20;
		aantalhintslabel.active = true;
		aantalhintslabel.text = aantalhints.ToString();
		aantalhintslabel.Commit();
		lampje.SetActive(false);
		bordjehints.SetActive(false);
		PlayerPrefs.SetInt("aantalhints", aantalhints);
	}
	
	public void VeertigHints(){
		
		aantalhints += 40;
		aantalhintslabel.active = true;
		aantalhintslabel.text = aantalhints.ToString();
		aantalhintslabel.Commit();
		lampje.SetActive(false);
		bordjehints.SetActive(false);
		PlayerPrefs.SetInt("aantalhints", aantalhints);
	}
	
	/// <summary>
	/// Marks that the app was paused; OpenFacebookPage clears it before opening the app link and
	/// reads it two seconds later.
	/// </summary>
	public void OnApplicationPause(){
		leftapp = true;
	}
	
	
	/// <summary>
	/// Tries the app link first and, if the app was not paused within two seconds, opens the web
	/// page instead. Ten hints are granted either way, and the hint panel closes.
	/// </summary>
	public IEnumerator OpenFacebookPage()
	{
	    leftapp = false;
	    Application.OpenURL("fb://page/100000000000000");
	    yield return new WaitForSeconds(2);
	    if(!leftapp){
	    	leftapp = false;
	    	Application.OpenURL("https://www.facebook.com/GalmerenStudio");
	    }else{
	    	leftapp = false;
	    	
	    }
	    
	    aantalhints += 10;
	    aantalhintslabel.active = true;
		aantalhintslabel.text = aantalhints.ToString();
		aantalhintslabel.Commit();
		lampje.SetActive(false);
		bordjehints.SetActive(false);
		PlayerPrefs.SetInt("aantalhints", aantalhints);
	    
	}
	
	/// <summary>
	/// Places an endpoint from a vector packing column in x, row in y and colour number in z, and
	/// appends it to that colour's lists; (2, 3, 1) sets cell 3 * mapbreedte + 2 to colour 1.
	/// </summary>
	public void SetBlokjeStartTutorial(Vector3 info){
		int x = (int)info.x;
		int y = (int)info.y;
		int nummer = (int)info.z;
		Globals.SetArrays(nummer);
		string stk  = kleurtabel[nummer-1];
		Globals.spritesmap[y*Globals.mapbreedte + x].SetSprite("startpunt");
		Globals.scriptsmap[y*Globals.mapbreedte + x].nummer =nummer;
		Globals.spritesmap[y*Globals.mapbreedte + x].color = colortabel[nummer-1];
		blokjescript = Globals.scriptsmap[y*Globals.mapbreedte + x];
		spritescript = Globals.spritesmap[y*Globals.mapbreedte + x];
		Globals.scriptslist.Add(blokjescript);
		Globals.spriteslist.Add(spritescript);
		print(123);
	}
	
	/// <summary>
	/// Like SetBlokjeStartTutorial, but the cell keeps its sprite and only takes the colour and a
	/// list entry.
	/// </summary>
	public void SetBlokjeTutorial(Vector3 info){
		int x = (int)info.x;
		int y = (int)info.y;
		int nummer = (int)info.z;
		Globals.SetArrays(nummer);
		string stk = kleurtabel[nummer-1];
		Globals.scriptsmap[y*Globals.mapbreedte + x].nummer =nummer;
		Globals.spritesmap[y*Globals.mapbreedte + x].color = colortabel[nummer-1];
		blokjescript = Globals.scriptsmap[y*Globals.mapbreedte + x];
		spritescript = Globals.spritesmap[y*Globals.mapbreedte + x];
		Globals.scriptslist.Add(blokjescript);
		Globals.spriteslist.Add(spritescript);
	}
	
	/// <summary>
	/// Plays the join ripple over the active path with the timing CheckPuzzelOpgelost uses, ending
	/// with blokjescript.
	/// </summary>
	public void JoinBlokjes(){
		
		
		float startbijtellen = 0.0f;
		float schaalfactor = 0.2f/Globals.scriptslist.Count;
		foreach(Blokjescript bj in Globals.scriptslist){
					bj.Animeer(startbijtellen,2); 
					startbijtellen += schaalfactor; 
				}
				
		blokjescript.Animeer(startbijtellen,2); 
	}
	
	/// <summary>
	/// For colours 1 to 5, empties every entry except the first and last, then clears both lists.
	/// </summary>
	public void ResetBlokjes(){
		print(1234);
		int i;
		int j;
		for(j = 0; j<5;j++){
			Globals.SetArrays(j+1);
			for (i=1; i < Globals.scriptslist.Count-1; i++) {
				
		     		Globals.scriptslist[i].nummer = 0;
				Globals.scriptslist[i].SetBlokjeLeeg();
			}
			Globals.scriptslist.Clear();
			Globals.spriteslist.Clear();		
		}
	}
	
	
	/// <summary>
	/// Parses the next number from puzzelstring through Globals.GetGetal, advancing the shared
	/// index.
	/// </summary>
	public int GetGetal(){
		return Globals.GetGetal(puzzelstring, ref index);
	}
}
