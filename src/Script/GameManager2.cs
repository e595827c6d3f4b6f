/*
 * Runs the puzzle screen of a grid path-drawing game. It builds a square grid of cell clones from
 * a prefab and parses the current puzzle from a text resource into colour endpoints and stored
 * solution paths. The player drags from an endpoint to lay a coloured pipe path cell by cell:
 * Update turns presses, drags and releases into MouseDown, MouseDrag and button actions, and
 * MouseDrag walks toward the pointer through GetblokjeScript and Setblokje, which share the cursor
 * fields and the per-colour path lists in Globals. CheckPuzzelOpgelost scores a finished path and
 * detects a solved board, and GeefHint2 lays out one colour's stored solution. Start must run
 * TekenLevel1keer before TekenPuzzel, because drawing needs the grid and the width it builds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public partial class GameManager2 : MonoBehaviour
{
	public GameObject eentje;

	public GameObject eentje_achtergrond;

	public tk2dTextMesh puzzelnummerlabel;

	public tk2dTextMesh eindbovenlabel;

	public tk2dTextMesh eindonderlabel;

	public tk2dTextMesh aantalhintslabel;

	public GameObject ster1;

	public GameObject ster2;

	public GameObject ster3;

	public GameObject balkonder;

	public GameObject balkboven;

	public GameObject knoppen;

	public GameObject knophome;

	public GameObject knoplinks;

	public GameObject knophint;

	public GameObject knoprechts;

	public GameObject knopreload;

	public GameObject knophintsfacebook;

	public GameObject ratingbordje;

	public GameObject plaat;

	public GameObject bordjerecord;

	public GameObject bordjehints;

	public GameObject vinger;

	public GameObject lampje;

	public AudioClip knopgeluid;

	public AudioClip homeknopgeluid;

	public AudioClip touchgeluid;

	public AudioClip joingeluid;

	public AudioClip wingeluid;

	public AudioClip halfopgelostgeluid;

	/// <summary>
	/// Most recently instantiated grid or background cell; it is only used while the grid is being
	/// built.
	/// </summary>
	private GameObject clone;

	/// <summary>
	/// Read position in puzzelstring. ZetIndex and GetGetal advance it, and it is reset to 0 before
	/// each parse.
	/// </summary>
	private int index;

	private string puzzelstring;

	/// <summary>
	/// Current puzzle's stored solution as grid offsets (row * mapbreedte + column), one run per
	/// colour, with runs separated by -1. TekenPuzzel fills it.
	/// </summary>
	private int[] puzzel = new int[256];

	private int[] puzzel_oplossing = new int[256];

	/// <summary>
	/// Sprite names by slot. Slot 1 is the name TekenPuzzel sets on every endpoint cell; GeefHint
	/// uses slot number-1.
	/// </summary>
	private string[] kleurtabel = new string[16];

	/// <summary>
	/// Tints indexed by colour number minus one.
	/// </summary>
	private Color[] colortabel = new Color[16];

	/// <summary>
	/// Maps a puzzle's position within a block of 36 to the line that is loaded. Start fills it
	/// with the identity, so position n loads line n of that block.
	/// </summary>
	private int[] puzzeltabel = new int[36];

	/// <summary>
	/// Number of colours in the current puzzle, counted while TekenPuzzel parses it.
	/// </summary>
	private int kleurteller;

	private int connected;

	/// <summary>
	/// For each colour (number minus one), whether its path currently joins both endpoints. The
	/// solve checks count these entries up to kleurteller.
	/// </summary>
	private bool[] connectedlist = new bool[16];

	/// <summary>
	/// Set to the colour count, so connecting each colour exactly once is the best possible score.
	/// </summary>
	private int minimummoves;

	/// <summary>
	/// Connections made before the final one; the solve check adds 1 when it scores.
	/// </summary>
	private int aantalmoves;

	private Ray ray;

	private RaycastHit hit;

	private Vector3 mousepos;

	private Vector3 newmousepos;

	/// <summary>
	/// Tint of the cell where the drag began; Setblokje paints each new cell with it.
	/// </summary>
	private Color blokkleur;

	private float alpha = 0.5f;

	/// <summary>
	/// Sprite id of the cell where the drag began, copied onto every cell Setblokje paints.
	/// </summary>
	private int sprite_id;

	/// <summary>
	/// Cell most recently looked up by MouseDown or GetblokjeScript, or null after a lookup outside
	/// the grid. Setblokje appends this reference to the path, so it must refer to the cell being
	/// set.
	/// </summary>
	private Blokjescript blokjescript;

	private tk2dSprite spritescript;

	/// <summary>
	/// True from a press on a layer-8 cell until the release; MouseDrag only runs while it is set.
	/// </summary>
	private bool touch;

	/// <summary>
	/// Set once the current path reaches its second endpoint. It blocks further extension until the
	/// next MouseDown clears it.
	/// </summary>
	private bool pathgetekend;

	/// <summary>
	/// Colour number of the path being drawn, taken from the pressed cell; 0 when the pressed cell
	/// is empty.
	/// </summary>
	private int nummer;

	private int xstart;

	private int ystart;

	/// <summary>
	/// Grid column of the drag cursor. ymap is the row, counted downward because it is computed
	/// from -y.
	/// </summary>
	private int xmap;

	private int ymap;

	private int targetxmap;

	private int targetymap;

	/// <summary>
	/// Index in Globals.scriptslist of the path's last cell. Setblokje and the trimming code keep
	/// it equal to Count - 1.
	/// </summary>
	private int teller;

	/// <summary>
	/// Number of entries TekenPuzzel stored in puzzel.
	/// </summary>
	private int pteller;

	/// <summary>
	/// Tells the walk in MouseDrag to halt: set on another colour's endpoint, on a return to the
	/// start cell, and on a completed path.
	/// </summary>
	private bool stop;

	/// <summary>
	/// The press landed on a non-cell collider other than "Plaat"; that button's action runs on
	/// release.
	/// </summary>
	private bool knoptouch;

	private Transform knop;

	/// <summary>
	/// Original local scale of the pressed button, restored on release.
	/// </summary>
	private Vector3 scale;

	/// <summary>
	/// Set by OnApplicationPause; OpenFacebookPage reads it to tell whether opening the first link
	/// paused the game.
	/// </summary>
	private bool leftapp;

	/// <summary>
	/// An interstitial has been requested. It is cleared after one is shown, so the next
	/// TekenPuzzel requests another.
	/// </summary>
	private bool interstitialloaded;

	private bool interstitialshowed;

	private float speeltijd;

	private int aantalhints;

	/// <summary>
	/// Seconds since scene load that must pass before a "Plaat" press on a solved puzzle shows an
	/// interstitial. After each one it moves to 50 seconds past the time of that press.
	/// </summary>
	private int maxtijd = 90;


	public virtual void Start()
	{
		// Index 1 is written twice, and the later write wins, so it ends as the endpoint sprite
		// name TekenPuzzel applies.
		kleurtabel[0] = "transparent blue";
		kleurtabel[1] = "yellow";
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
		// Each slot keeps only its last assignment in this block. For example slot 0 ends as
		// (0.03, 0.47, 0.89) and slot 1 as (1, 0.65, 0).
		colortabel[0] = new Color(0f, 0f, 1f, 1f);
		colortabel[1] = new Color(1f, 1f, 0f, 1f);
		colortabel[1] = new Color(1f, 1f, 1f, 1f);
		colortabel[2] = new Color(0f, 1f, 0f, 1f);
		colortabel[2] = new Color(0f, 0.8f, 0.22f, 1f);
		colortabel[3] = new Color(1f, 0f, 0f, 1f);
		colortabel[3] = new Color(1f, 1f, 0f, 1f);
		colortabel[4] = new Color(1f, 0f, 1f, 1f);
		colortabel[5] = new Color(0f, 0f, 1f, 1f);
		colortabel[0] = new Color(0.43f, 0.92f, 1f, 1f);
		colortabel[1] = new Color(1f, 1f, 0f, 1f);
		colortabel[2] = new Color(0.03f, 0.78f, 0.22f, 1f);
		colortabel[3] = new Color(1f, 0.24f, 0.24f, 1f);
		colortabel[4] = new Color(0.81f, 0.03f, 0.58f, 1f);
		colortabel[5] = new Color(0.25f, 0.14f, 0.64f, 1f);
		colortabel[6] = new Color(0.39f, 0.34f, 0.34f, 1f);
		colortabel[7] = new Color(0.88f, 0.66f, 0.46f, 1f);
		colortabel[8] = new Color(0.81f, 0.78f, 1f, 1f);
		colortabel[9] = new Color(0.46f, 0.57f, 0.27f, 1f);
		colortabel[10] = new Color(0.03f, 0.22f, 0.36f, 1f);
		colortabel[11] = new Color(0.42f, 0.82f, 0.8f, 1f);
		colortabel[12] = new Color(0.47f, 0.17f, 0.09f, 1f);
		colortabel[13] = new Color(1f, 1f, 1f, 1f);
		colortabel[14] = new Color(0.5f, 0.61f, 0.75f, 1f);
		colortabel[15] = new Color(1f, 1f, 0.73f, 1f);
		colortabel[0] = new Color(0f, 0f, 1f, 1f);
		colortabel[0] = new Color(0.03f, 0.47f, 0.89f, 1f);
		colortabel[1] = new Color(1f, 1f, 0f, 1f);
		colortabel[1] = new Color(1f, 1f, 1f, 1f);
		colortabel[1] = new Color(1f, 0.24f, 0.24f, 1f);
		colortabel[1] = new Color(1f, 1f, 0.73f, 1f);
		colortabel[1] = new Color(1f, 0.62f, 0.1f, 1f);
		colortabel[1] = new Color(1f, 0.82f, 0.35f, 1f);
		colortabel[1] = new Color(1f, 0.65f, 0f, 1f);
		colortabel[2] = new Color(0f, 1f, 0f, 1f);
		colortabel[2] = new Color(0.03f, 0.78f, 0.22f, 1f);
		colortabel[3] = new Color(1f, 0f, 0f, 1f);
		colortabel[3] = new Color(1f, 1f, 0f, 1f);
		colortabel[4] = new Color(1f, 0f, 1f, 1f);
		colortabel[7] = new Color(0.43f, 0.92f, 1f, 1f);
		colortabel[5] = new Color(1f, 0.24f, 0.24f, 1f);
		colortabel[7] = new Color(0.43f, 0.92f, 1f, 1f);
		colortabel[6] = new Color(1f, 1f, 1f, 1f);
		colortabel[12] = new Color(0.88f, 0.66f, 0.46f, 1f);
		colortabel[14] = new Color(0.39f, 0.34f, 0.34f, 1f);
		colortabel[13] = new Color(0.25f, 0.14f, 0.64f, 1f);
		colortabel[10] = new Color(1f, 1f, 0.73f, 1f);
		colortabel[15] = new Color(0.47f, 0.17f, 0.09f, 1f);
		// Defaults to 1 when the key is missing, so the first solved puzzle sees 1, which is the
		// value that shows the finger hint.
		Globals.aantalpuzzelsgespeeld = PlayerPrefs.GetInt("aantalpuzzelsgespeeld", 1);
		speeltijd = PlayerPrefs.GetFloat("speeltijd");
		aantalhints = PlayerPrefs.GetInt("aantalhints");
		// Either the remaining-hint count is shown or, with none left, the lampje object is shown
		// in its place.
		if (aantalhints > 0)
		{
			aantalhintslabel.gameObject.active = true;
			aantalhintslabel.text = aantalhints.ToString();
			aantalhintslabel.Commit();
			lampje.SetActive(false);
		}
		else
		{
			aantalhintslabel.gameObject.active = false;
			lampje.SetActive(true);
		}
		// In a locked pack both arrow buttons are greyed out and their colliders turned off, so
		// the raycast in Update can never hit them.
		if (Globals.lockedpack)
		{
			tk2dSprite spriteknoplinks = (tk2dSprite)knoplinks.GetComponent("tk2dSprite");
			spriteknoplinks.color = new Color(0.7f, 0.7f, 0.7f, 1f);
			tk2dSprite spriteknoprechts = (tk2dSprite)knoprechts.GetComponent("tk2dSprite");
			spriteknoprechts.color = new Color(0.7f, 0.7f, 0.7f, 1f);
			knoprechts.collider.enabled = false;
			knoplinks.collider.enabled = false;
		}
		Debug.Log("speeltijd " + speeltijd);
		Globals.LoadRecords();
		int num = 0;
		// Identity mapping; TekenLevel1keer and TekenPuzzel look puzzles up through this table.
		for (num = 0; num < 36; num++)
		{
			puzzeltabel[num] = num;
		}
		for (num = 0; num < 36; num++)
		{
			Debug.Log(puzzeltabel[num]);
		}
		// Loads the pack text named by Globals.pack. If no such TextAsset exists, Load returns
		// null and the next line throws.
		TextAsset textAsset = (TextAsset)Resources.Load(Globals.pack, typeof(TextAsset));
		puzzelstring = textAsset.text;
		// The grid has to exist before TekenPuzzel can place endpoints on Globals.blokjesmap.
		TekenLevel1keer();
		TekenPuzzel();
	}

	public virtual void Update()
	{
		ray = default(Ray);
		Vector3 pos = default(Vector3);
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Casts a sphere of radius 0.15 up to 20 units. Only enabled colliders can be hit, and
			// grid clones start with colliders off, so a press on the board registers only on
			// endpoints and already drawn cells.
			if (Physics.SphereCast(ray, 0.15f, out hit, 20f))
			{
				// Layer 8 is the playing cells; every other hit is treated as a button.
				if (hit.collider.gameObject.layer == 8)
				{
					touch = true;
					MouseDown(hit.transform.position);
				}
				else
				{
					audio.PlayOneShot(homeknopgeluid);
					// The button is enlarged by 1.2 as press feedback, and its old scale is saved
					// for the release.
					scale = hit.collider.transform.localScale;
					hit.collider.transform.localScale = hit.collider.transform.localScale * 1.2f;
					knoptouch = true;
					// "Plaat" acts on the press itself, not on release. It advances to the next
					// puzzle and wraps to 0 after the last one.
					if (hit.collider.gameObject.name == "Plaat")
					{
						knoptouch = false;
						Globals.puzzelnummer++;
						if (Globals.puzzelnummer > Globals.aantalpuzzels - 1)
						{
							Globals.puzzelnummer = 0;
						}
						// An ad is shown only after a solved puzzle once more than maxtijd seconds
						// have passed. For example, with maxtijd 90 and a press at 120 s, the ad
						// shows and maxtijd becomes 170.
						if (!(Time.timeSinceLevelLoad <= maxtijd) && Globals.puzzelopgelost)
						{
							AdmobAd.Instance().ShowInterstitialAd();
							interstitialloaded = false;
							bordjerecord.SetActive(false);
							maxtijd = (int)(Time.timeSinceLevelLoad + 50f);
						}
						else
						{
							bordjerecord.SetActive(false);
							TekenPuzzel();
						}
						TekenPuzzel();
					}
				}
			}
		}
		if (Input.GetMouseButton(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if (touch)
			{
				MouseDrag(pos);
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// The release acts on the collider hit at press time, not on whatever lies under the
			// release point.
			if (knoptouch)
			{
				hit.collider.transform.localScale = scale;
				if (hit.collider.gameObject.name == "home")
				{
					Application.LoadLevel("Scene3b2");
				}
				// Steps back one puzzle. At puzzle 0 the decrement is undone, so the number stays
				// at 0.
				if (hit.collider.gameObject.name == "links")
				{
					Globals.puzzelnummer--;
					if (Globals.puzzelnummer < 0)
					{
						Globals.puzzelnummer++;
					}
					// Recomputes the block of 36 the puzzle belongs to; for example puzzle 40 is
					// in block 1.
					Globals.scherm = Globals.puzzelnummer / 36;
					TekenPuzzel();
				}
				if (hit.collider.gameObject.name == "rechts")
				{
					if (vinger.active)
					{
						vinger.SetActive(false);
					}
					Globals.puzzelnummer++;
					// At the last puzzle the increment is undone, so "rechts" does not wrap.
					if (Globals.puzzelnummer > Globals.aantalpuzzels - 1)
					{
						Globals.puzzelnummer--;
					}
					Globals.scherm = Globals.puzzelnummer / 36;
					TekenPuzzel();
				}
				if (hit.collider.gameObject.name == "reload")
				{
					TekenPuzzel();
				}
				if (hit.collider.gameObject.name == "hint")
				{
					// With no hints left, the buy panel opens instead. Its free-hint button is
					// hidden once the "didlikefacebook" key exists.
					if (aantalhints <= 0)
					{
						bordjehints.SetActive(true);
						if (PlayerPrefs.HasKey("didlikefacebook"))
						{
							knophintsfacebook.SetActive(false);
						}
					}
					else
					{
						GeefHint2();
					}
				}
				if (hit.collider.gameObject.name == "knophints5")
				{
					SmartIAP.Instance().Purchase("test");
				}
				if (hit.collider.gameObject.name == "knophints20")
				{
					SmartIAP.Instance().Purchase("test2");
				}
				if (hit.collider.gameObject.name == "knophints40")
				{
					SmartIAP.Instance().Purchase("test3");
				}
				if (hit.collider.gameObject.name == "knophintsfacebook")
				{
					// The key is stored before the page opens, so the free-hint button stays
					// hidden every later time the panel opens.
					PlayerPrefs.SetInt("didlikefacebook", 1);
					StartCoroutine(OpenFacebookPage());
				}
				if (hit.collider.gameObject.name == "close")
				{
					bordjehints.SetActive(false);
				}
				if (hit.collider.gameObject.name == "noknop")
				{
					// Storing "didrate" stops the recurring rating prompt in TekenPuzzel;
					// "laterknop" only closes the panel.
					PlayerPrefs.SetInt("didrate", 1);
					ratingbordje.SetActive(false);
				}
				if (hit.collider.gameObject.name == "laterknop")
				{
					ratingbordje.SetActive(false);
				}
				if (hit.collider.gameObject.name == "rateknop")
				{
					PlayerPrefs.SetInt("didrate", 1);
					ratingbordje.SetActive(false);
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.galmeren.games.puzzle.connect.pipes");
				}
			}
			touch = false;
			knoptouch = false;
		}
		// GetKey is true on every frame the key is held, so the home scene loads while it is down.
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("Scene3b2");
		}
	}

	public virtual void MouseDown(Vector3 pos)
	{
		Debug.Log("hoi hoi");
		// Converts a world point to a grid column and row. With a cell width of 1 on a 5-wide
		// grid, x = 0 gives 0 + 2.5 - 0.5 = 2, the middle column. Rows use -y, so row 0 is at the
		// top.
		xmap = (int)Mathf.Round(pos.x / Globals.blokjew + Globals.mapbreedte / 2f - Globals.blokjew / 2);
		ymap = (int)Mathf.Round(-pos.y / Globals.blokjew + Globals.mapbreedte / 2f - Globals.blokjew / 2);
		pathgetekend = false;
		// For a point outside the grid, blokjescript and spritescript keep the cells they referred
		// to before.
		if (xmap >= 0 && ymap >= 0 && xmap < Globals.mapbreedte && ymap < Globals.mapbreedte)
		{
			blokjescript = Globals.scriptsmap[ymap * Globals.mapbreedte + xmap];
			spritescript = Globals.spritesmap[ymap * Globals.mapbreedte + xmap];
		}
		nummer = blokjescript.nummer;
		blokkleur = spritescript.color;
		sprite_id = spritescript.spriteId;
		teller = blokjescript.id;
		// Pressing a coloured cell picks up that colour. Its connection is marked broken until the
		// path reaches the other endpoint again.
		if (blokjescript.nummer > 0)
		{
			audio.PlayOneShot(touchgeluid);
			connectedlist[blokjescript.nummer - 1] = false;
			touch = true;
		}
		// After this call, the code below treats Globals.scriptslist and spriteslist as the path
		// of colour nummer.
		Globals.SetArrays(nummer);
		int num = default(int);
		// Pressing inside an existing path cuts it back to the pressed cell. For example, with ids
		// 0..5 and a press on id 2, entries 3, 4 and 5 are emptied and removed, Count becomes 3
		// and teller becomes 2.
		if (!blokjescript.startblokje && blokjescript.id + 1 < Globals.spriteslist.Count)
		{
			num = blokjescript.id + 1;
			while (num < Globals.spriteslist.Count)
			{
				if (!Globals.scriptslist[num].startblokje)
				{
					Globals.scriptslist[num].nummer = 0;
					Globals.scriptslist[num].gameObject.collider.enabled = false;
					Globals.scriptslist[num].SetBlokjeLeeg();
				}
				if (Globals.scriptslist[num].startblokje)
				{
					Globals.spriteslist[num].SetSprite("startpunt");
				}
				num++;
			}
			while (Globals.spriteslist.Count > blokjescript.id + 1)
			{
				Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
				Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
			}
			teller = blokjescript.id;
		}
		// Pressing an endpoint clears that colour's whole path and starts a new one containing
		// only this endpoint. Endpoints in the list get their plain endpoint sprite back instead
		// of being emptied.
		if (blokjescript.startblokje)
		{
			num = 0;
			while (num < Globals.spriteslist.Count)
			{
				if (!Globals.scriptslist[num].startblokje)
				{
					Globals.scriptslist[num].nummer = 0;
					Globals.scriptslist[num].gameObject.collider.enabled = false;
					Globals.scriptslist[num].SetBlokjeLeeg();
				}
				if (Globals.scriptslist[num].startblokje)
				{
					Globals.spriteslist[num].SetSprite("startpunt");
				}
				num++;
			}
			teller = 0;
			Globals.spriteslist.Clear();
			Globals.scriptslist.Clear();
			xstart = xmap;
			ystart = ymap;
			Globals.spriteslist.Add(spritescript);
			Globals.scriptslist.Add(blokjescript);
		}
	}

	public virtual void MouseDrag(Vector3 pos)
	{
		int i = default(int);
		// Reads the mouse position again instead of using pos.
		newmousepos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		targetxmap = (int)Mathf.Round(newmousepos.x / Globals.blokjew + Globals.mapbreedte / 2f - Globals.blokjew / 2);
		targetymap = (int)Mathf.Round(-newmousepos.y / Globals.blokjew + Globals.mapbreedte / 2f - Globals.blokjew / 2);
		// Walks only when the pointer has moved to another cell and the path is not yet complete.
		if ((targetxmap != xmap || targetymap != ymap) && !pathgetekend)
		{
			stop = false;
			float dx = targetxmap - xmap;
			float dy = targetymap - ymap;
			float tan_dy = ymap;
			float tan_dx = xmap;
			float tan_richtingscoëfficiënt = default(float);
			// The axis with the larger change drives the walk, and ties go to the horizontal
			// branch. Both differences being zero never gets this far, so the slope divisions
			// never divide by zero.
			if (!(Mathf.Abs(dx) < Mathf.Abs(dy)))
			{
				// The minor coordinate advances by the slope each step and is rounded, and a step
				// that changes it is filled first along the major axis, so the path stays
				// orthogonally connected. From (1,1) to (4,2) the slope is 1/3: the walk paints
				// (2,1), then (3,1), then ymap rounds 1.67 to 2, and (3,2) and (4,2) follow.
				tan_richtingscoëfficiënt = dy / dx;
				if (!(dx <= 0f))
				{
					i = 0;
					while (i <= dx)
					{
						GetblokjeScript(xmap, ymap);
						if (stop)
						{
							break;
						}
						// From the second pass on, the current cell is the one the previous pass
						// moved onto after rounding. It is painted here unless it already carries
						// this colour.
						if (i > 0)
						{
							if (blokjescript == null || blokjescript.startblokje)
							{
								break;
							}
							if (blokjescript.nummer != nummer)
							{
								Setblokje(xmap, ymap);
							}
						}
						if (!(i >= dx))
						{
							GetblokjeScript(xmap + 1, ymap);
							if (stop)
							{
								break;
							}
							if (blokjescript == null || blokjescript.startblokje)
							{
								break;
							}
							if (blokjescript.nummer != nummer)
							{
								Setblokje(xmap + 1, ymap);
							}
							xmap++;
							tan_dy += tan_richtingscoëfficiënt;
							// If the rounded minor-axis cell is off the grid or is an endpoint,
							// the walk stops without moving onto it.
							GetblokjeScript(xmap, (int)Mathf.Round(tan_dy));
							if (blokjescript == null || blokjescript.startblokje)
							{
								break;
							}
							ymap = (int)Mathf.Round(tan_dy);
						}
						i++;
					}
				}
				// Leftward mirror of the branch above: i counts down to dx, and the slope is
				// subtracted.
				if (!(dx >= 0f))
				{
					i = 0;
					while (i >= dx)
					{
						GetblokjeScript(xmap, ymap);
						if (stop)
						{
							break;
						}
						if (i < 0)
						{
							if (blokjescript == null || blokjescript.startblokje)
							{
								break;
							}
							if (blokjescript.nummer != nummer)
							{
								Setblokje(xmap, ymap);
							}
						}
						if (i == dx)
						{
							break;
						}
						GetblokjeScript(xmap - 1, ymap);
						if (stop)
						{
							break;
						}
						if (blokjescript == null || blokjescript.startblokje)
						{
							break;
						}
						if (blokjescript.nummer != nummer)
						{
							Setblokje(xmap - 1, ymap);
						}
						xmap--;
						tan_dy += -tan_richtingscoëfficiënt;
						GetblokjeScript(xmap, (int)Mathf.Round(tan_dy));
						if (blokjescript == null || blokjescript.startblokje)
						{
							break;
						}
						ymap = (int)Mathf.Round(tan_dy);
						i--;
					}
				}
			}
			// Vertical-major mirror of the horizontal walk; the column comes from tan_dx, which
			// steps by dx/dy.
			if (!(Mathf.Abs(dy) <= Mathf.Abs(dx)))
			{
				tan_richtingscoëfficiënt = dx / dy;
				if (!(dy <= 0f))
				{
					i = 0;
					while (i <= dy)
					{
						GetblokjeScript(xmap, ymap);
						if (stop)
						{
							break;
						}
						if (i > 0)
						{
							if (blokjescript == null || blokjescript.startblokje)
							{
								break;
							}
							if (blokjescript.nummer != nummer)
							{
								Setblokje(xmap, ymap);
							}
						}
						if (i == dy)
						{
							break;
						}
						GetblokjeScript(xmap, ymap + 1);
						if (stop)
						{
							break;
						}
						if (blokjescript == null || blokjescript.startblokje)
						{
							break;
						}
						if (blokjescript.nummer != nummer)
						{
							Setblokje(xmap, ymap + 1);
						}
						ymap++;
						tan_dx += tan_richtingscoëfficiënt;
						GetblokjeScript((int)Mathf.Round(tan_dx), ymap);
						if (blokjescript == null || blokjescript.startblokje)
						{
							break;
						}
						xmap = (int)Mathf.Round(tan_dx);
						i++;
					}
				}
				if (!(dy >= 0f))
				{
					i = 0;
					while (i >= dy)
					{
						GetblokjeScript(xmap, ymap);
						if (stop)
						{
							break;
						}
						if (i < 0)
						{
							if (blokjescript == null || blokjescript.startblokje)
							{
								break;
							}
							if (blokjescript.nummer != nummer)
							{
								Setblokje(xmap, ymap);
							}
						}
						if (i == dy)
						{
							break;
						}
						GetblokjeScript(xmap, ymap - 1);
						if (stop)
						{
							break;
						}
						if (blokjescript == null || blokjescript.startblokje)
						{
							break;
						}
						if (blokjescript.nummer != nummer)
						{
							Setblokje(xmap, ymap - 1);
						}
						ymap--;
						tan_dx += -tan_richtingscoëfficiënt;
						GetblokjeScript((int)Mathf.Round(tan_dx), ymap);
						if (blokjescript == null || blokjescript.startblokje)
						{
							break;
						}
						xmap = (int)Mathf.Round(tan_dx);
						i--;
					}
				}
			}
			// The cursor target is set to the cell actually reached, which may fall short of the
			// pointer when the walk stopped early.
			mousepos = newmousepos;
			targetxmap = xmap;
			targetymap = ymap;
		}
	}

	public virtual void MouseUp(Vector3 pos)
	{
	}

	/// <summary>
	/// Loads the cell at (x_map, y_map) into blokjescript and spritescript, or sets blokjescript to
	/// null off the grid, and applies the rules for what that cell means to the path being drawn.
	/// Walking stops at another colour's endpoint; the path completes at its own colour's far
	/// endpoint; it backtracks over cells of its own colour; and it cuts through other colours'
	/// paths.
	/// </summary>
	public virtual void GetblokjeScript(int x_map, int y_map)
	{
		blokjescript = null;
		if (x_map >= 0 && y_map >= 0 && x_map < Globals.mapbreedte && y_map < Globals.mapbreedte)
		{
			blokjescript = Globals.scriptsmap[y_map * Globals.mapbreedte + x_map];
			spritescript = Globals.spritesmap[y_map * Globals.mapbreedte + x_map];
		}
		else
		{
			return;
		}
		if (blokjescript.startblokje && blokjescript.nummer != nummer)
		{
			stop = true;
		}
		else
		{
			int x = default(int);
			int y = default(int);
			// A same-colour endpoint whose coordinates differ from the path's first entry is the
			// far endpoint, so the path is complete.
			if (blokjescript.nummer == nummer && blokjescript.startblokje && (Globals.scriptslist[0].xstart != blokjescript.xstart || Globals.scriptslist[0].ystart != blokjescript.ystart))
			{
				x = blokjescript.xstart;
				y = blokjescript.ystart;
				CheckPuzzelOpgelost(x, y);
			}
			if (blokjescript.nummer == nummer && pathgetekend)
			{
				return;
			}
			// Walking back onto this colour's own path trims everything after that cell, for the
			// same list bookkeeping as in MouseDown.
			if (blokjescript.nummer == nummer)
			{
				Globals.SetArrays(blokjescript.nummer);
				if (blokjescript.id + 1 < Globals.spriteslist.Count)
				{
					int num3 = default(int);
					num3 = blokjescript.id + 1;
					while (num3 < Globals.spriteslist.Count)
					{
						Globals.scriptslist[num3].nummer = 0;
						Globals.scriptslist[num3].gameObject.collider.enabled = false;
						num3++;
					}
					num3 = blokjescript.id + 1;
					while (num3 < Globals.spriteslist.Count)
					{
						Globals.scriptslist[num3].SetBlokjeLeeg();
						num3++;
					}
					while (Globals.spriteslist.Count > blokjescript.id + 1)
					{
						Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
						Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
					}
					teller = blokjescript.id;
					// When the walk returns to the starting endpoint and only that endpoint is
					// left, the cursor is reset onto it and the walk halts.
					if (blokjescript.startblokje && Globals.spriteslist.Count == 1)
					{
						xmap = blokjescript.xstart;
						ymap = blokjescript.ystart;
						targetxmap = blokjescript.xstart;
						targetymap = blokjescript.ystart;
						stop = true;
						Globals.spriteslist[0].SetSprite("startpunt");
					}
				}
			}
			// Crossing another colour cuts that colour's path. For example, with its ids 0..6
			// crossed at id 4, entries 5 and 6 are emptied and the list shrinks to 4, dropping the
			// crossed cell as well. Setblokje then switches back to this colour's lists through
			// its own SetArrays call.
			if (blokjescript.nummer > 0 && blokjescript.nummer != nummer)
			{
				if (pathgetekend)
				{
					return;
				}
				connectedlist[blokjescript.nummer - 1] = false;
				Globals.SetArrays(blokjescript.nummer);
				if (blokjescript.id < Globals.spriteslist.Count)
				{
					int num4 = blokjescript.id + 1;
					while (num4 < Globals.spriteslist.Count)
					{
						if (!Globals.scriptslist[num4].startblokje)
						{
							Globals.scriptslist[num4].nummer = 0;
							Globals.scriptslist[num4].gameObject.collider.enabled = false;
							Globals.scriptslist[num4].SetBlokjeLeeg();
						}
						if (Globals.scriptslist[num4].startblokje)
						{
							Globals.spriteslist[num4].SetSprite("startpunt");
						}
						num4++;
					}
					while (Globals.spriteslist.Count > blokjescript.id)
					{
						Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
						Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
					}
					if (Globals.spriteslist.Count == 1)
					{
						Globals.spriteslist[0].SetSprite("startpunt");
					}
					Debug.Log("scriptlist count na zooi " + Globals.scriptslist.Count);
				}
			}
		}
	}

	/// <summary>
	/// Completes the current path at its far endpoint and decides the result. If every colour is
	/// connected and every cell is filled, the puzzle is solved and scored. If every colour is
	/// connected with cells still empty, the empty cells pulse. Otherwise the move counter
	/// increases and the path ripples.
	/// </summary>
	public virtual void CheckPuzzelOpgelost(int einde_x_map, int einde_y_map)
	{
		bool opgelost = true;
		// Relies on blokjescript still being this endpoint, as set by the GetblokjeScript call
		// that got here.
		Setblokje(einde_x_map, einde_y_map);
		connectedlist[blokjescript.nummer - 1] = true;
		int aantal = 0;
		float startbijtellen = default(float);
		float schaalfactor = default(float);
		for (int i = 0; i < kleurteller; i++)
		{
			if (connectedlist[i] == opgelost)
			{
				aantal++;
			}
		}
		if (aantal == kleurteller)
		{
			aantal = 0;
			foreach (Blokjescript blokje in Globals.scriptsmap)
			{
				if (blokje.nummer > 0)
				{
					aantal++;
				}
			}
			// Each cell with a colour number counts as filled; fewer than mapbreedte squared means
			// the board is not full yet.
			if (aantal < Globals.mapbreedte * Globals.mapbreedte)
			{
				audio.PlayOneShot(halfopgelostgeluid);
				puzzelnummerlabel.text = "FILL BOARD";
				puzzelnummerlabel.Commit();
				foreach (Blokjescript blokje in Globals.scriptsmap)
				{
					if (blokje.nummer == 0)
					{
						blokje.Animeer(0f, 5f);
					}
				}
			}
			else
			{
				Globals.puzzelopgelost = true;
				audio.PlayOneShot(joingeluid);
				audio.PlayOneShot(wingeluid);
				puzzelnummerlabel.text = "SOLVED!";
				puzzelnummerlabel.Commit();
				bordjerecord.SetActive(true);
				Debug.Log(aantalmoves);
				string text = "WELL DONE";
				ster1.SetActive(true);
				ster2.SetActive(false);
				ster3.SetActive(false);
				// Scores the final connection as aantalmoves + 1. With 4 colours, 4 moves gives
				// three stars ("PERFECT!" replaces "VERY NICE!"), and 5 moves gives one star,
				// since 5 > 4.8. With 5 colours, 6 moves still gives two stars, since 6 <= 6.
				if (aantalmoves + 1 <= minimummoves * 1.2f)
				{
					text = "VERY NICE!";
					ster2.SetActive(true);
				}
				if (aantalmoves + 1 == minimummoves)
				{
					text = "PERFECT!";
					ster3.SetActive(true);
				}
				eindbovenlabel.text = text;
				eindbovenlabel.Commit();
				eindonderlabel.text = (aantalmoves + 1).ToString();
				eindonderlabel.Commit();
				Globals.SaveRecords();
				int j = default(int);
				startbijtellen = 0f;
				// Animates the board in anti-diagonals from top-left to bottom-right, and each
				// cell's delay grows by 0.8 / cell count. On a 3-wide grid the order is 0, 1, 3,
				// 2, 4, 6, then 5, 7, 8.
				schaalfactor = 0.8f / Globals.scriptsmap.Count;
				for (int i = 0; i < Globals.mapbreedte; i++)
				{
					j = 0;
					while (j <= i)
					{
						Globals.scriptsmap[i + j * (Globals.mapbreedte - 1)].Animeer(startbijtellen, 8f);
						startbijtellen += schaalfactor;
						j++;
					}
				}
				j = 1;
				while (j < Globals.mapbreedte)
				{
					for (int i = 0; i < Globals.mapbreedte - j; i++)
					{
						Globals.scriptsmap[Globals.mapbreedte * (j + 1) - 1 + i * (Globals.mapbreedte - 1)].Animeer(startbijtellen, 8f);
						startbijtellen += schaalfactor;
					}
					j++;
				}
				// The finger hint appears after the first solved puzzle and is hidden after the
				// second.
				if (Globals.aantalpuzzelsgespeeld == 1)
				{
					vinger.SetActive(true);
				}
				if (Globals.aantalpuzzelsgespeeld == 2)
				{
					vinger.SetActive(false);
				}
				Globals.aantalpuzzelsgespeeld++;
				PlayerPrefs.SetInt("aantalpuzzelsgespeeld", Globals.aantalpuzzelsgespeeld);
			}
		}
		else
		{
			// A path was joined but the puzzle is not complete. Each cell in the path animates
			// with a delay that grows by 0.2 / path length, and the endpoint animates last.
			audio.PlayOneShot(joingeluid);
			aantalmoves++;
			startbijtellen = 0f;
			schaalfactor = 0.2f / Globals.scriptslist.Count;
			foreach (Blokjescript bj in Globals.scriptslist)
			{
				bj.Animeer(startbijtellen, 2f);
				startbijtellen += schaalfactor;
			}
			blokjescript.Animeer(startbijtellen, 2f);
		}
		// Both flags end the current drag's extension; MouseDown clears pathgetekend on the next
		// press.
		pathgetekend = true;
		stop = true;
	}

	/// <summary>
	/// Paints the cell at (x_map, y_map) with the drag's colour and sprite and appends it to the
	/// current path. The caller must have just loaded that same cell into blokjescript and
	/// spritescript through GetblokjeScript, because those references are what get appended.
	/// </summary>
	public virtual void Setblokje(int x_map, int y_map)
	{
		Globals.blokjesmap[y_map * Globals.mapbreedte + x_map].gameObject.collider.enabled = true;
		Globals.spritesmap[y_map * Globals.mapbreedte + x_map].color = blokkleur;
		Globals.spritesmap[y_map * Globals.mapbreedte + x_map].SetSprite(sprite_id);
		// teller becomes the index of the new last entry. Endpoints keep their own id, so cutting
		// back to an endpoint behaves the same wherever it lies in the list.
		teller++;
		if (!Globals.scriptsmap[y_map * Globals.mapbreedte + x_map].startblokje)
		{
			Globals.scriptsmap[y_map * Globals.mapbreedte + x_map].id = teller;
		}
		Globals.scriptsmap[y_map * Globals.mapbreedte + x_map].nummer = nummer;
		Debug.Log("t " + teller);
		Globals.SetArrays(nummer);
		Globals.scriptslist.Add(blokjescript);
		Globals.spriteslist.Add(spritescript);
		Debug.Log("scriptslist.Count " + Globals.scriptslist.Count);
		// Takes the previous entry and the new one, plus the entry before that once three exist.
		// For example, with [start] becoming [start, A], x1/y1 are the start and x2/y2 are A,
		// while x0/y0 stay 0.
		int x1 = Globals.scriptslist[teller - 1].xstart;
		int y1 = Globals.scriptslist[teller - 1].ystart;
		Debug.Log("x1 " + x1);
		Debug.Log("y1 " + y1);
		int x2 = Globals.scriptslist[teller].xstart;
		int y2 = Globals.scriptslist[teller].ystart;
		int x0 = default(int);
		int y0 = default(int);
		if (Globals.scriptslist.Count >= 3)
		{
			x0 = Globals.scriptslist[teller - 2].xstart;
			y0 = Globals.scriptslist[teller - 2].ystart;
		}
		BerekenTussenPijpen(x0, y0, x1, y1, x2, y2);
	}

	/// <summary>
	/// Chooses pipe sprites from three consecutive path cells: previous (x0,y0), middle (x1,y1) and
	/// new (x2,y2). Rows grow downward. The middle cell becomes a corner when both coordinates
	/// differ between the previous and new cells. The new cell gets a straight piece along its
	/// step, and the start endpoint gets a start sprite facing the first step.
	/// </summary>
	public virtual void BerekenTussenPijpen(int x0, int y0, int x1, int y1, int x2, int y2)
	{
		if (Globals.scriptslist.Count >= 3)
		{
			// For example, a previous cell (1,1), middle (2,1) and new (2,2) fall under the x2 >
			// x0, y2 > y0 case below with x2 == x1, which gives "pipe krom 2".
			if (x2 > x0 && y2 < y0)
			{
				if (x2 == x1)
				{
					Globals.scriptslist[teller - 1].SetSprite(x1, y1, "pipe krom 3");
				}
				if (y2 == y1)
				{
					Globals.scriptslist[0].SetSprite(x1, y1, "pipe krom 1");
				}
			}
			if (x2 < x0 && y2 < y0)
			{
				if (y2 == y1)
				{
					Globals.scriptslist[teller - 1].SetSprite(x1, y1, "pipe krom 2");
				}
				if (x2 == x1)
				{
					Globals.scriptslist[0].SetSprite(x1, y1, "pipe krom 4");
				}
			}
			if (x2 > x0 && y2 > y0)
			{
				if (x2 == x1)
				{
					Globals.scriptslist[teller - 1].SetSprite(x1, y1, "pipe krom 2");
				}
				if (y2 == y1)
				{
					Globals.scriptslist[teller - 1].SetSprite(x1, y1, "pipe krom 4");
				}
			}
			if (x2 < x0 && y2 > y0)
			{
				if (y2 == y1)
				{
					Globals.scriptslist[teller - 1].SetSprite(x1, y1, "pipe krom 3");
				}
				if (x2 == x1)
				{
					Globals.scriptslist[teller - 1].SetSprite(x1, y1, "pipe krom 1");
				}
			}
		}
		// A previous cell and new cell sharing a column or a row make the middle cell a straight
		// piece.
		if (x2 == x0)
		{
			Globals.scriptslist[teller - 1].SetSprite(x1, y1, "pipe vertikaal");
		}
		if (y2 == y0)
		{
			Globals.scriptslist[teller - 1].SetSprite(x1, y1, "pipe horizontaal");
		}
		int x = default(int);
		int y = default(int);
		if (x2 < x1)
		{
			Globals.scriptslist[teller].SetSprite(x2, y2, "pipe horizontaal");
			// When teller is 1, the new cell is the first step out of the starting endpoint, so
			// the start sprite is turned toward it.
			if (teller == 1)
			{
				x = Globals.scriptslist[0].xstart;
				y = Globals.scriptslist[0].ystart;
				Globals.scriptslist[0].SetSprite(x, y, "start4");
			}
		}
		if (x2 > x1)
		{
			Globals.scriptslist[teller].SetSprite(x2, y2, "pipe horizontaal");
			if (teller == 1)
			{
				x = Globals.scriptslist[0].xstart;
				y = Globals.scriptslist[0].ystart;
				Globals.scriptslist[0].SetSprite(x, y, "start2");
			}
		}
		if (y2 > y1)
		{
			Globals.scriptslist[teller].SetSprite(x2, y2, "pipe vertikaal");
			if (teller == 1)
			{
				x = Globals.scriptslist[0].xstart;
				y = Globals.scriptslist[0].ystart;
				Globals.scriptslist[0].SetSprite(x, y, "start3");
			}
		}
		if (y2 < y1)
		{
			Globals.scriptslist[teller].SetSprite(x2, y2, "pipe vertikaal");
			if (teller == 1)
			{
				x = Globals.scriptslist[0].xstart;
				y = Globals.scriptslist[0].ystart;
				Globals.scriptslist[0].SetSprite(x, y, "start1");
			}
		}
		Debug.Log("b");
		// When the new cell is the far endpoint, it gets a start sprite facing back toward the
		// previous cell.
		if (Globals.scriptslist[teller].startblokje)
		{
			Debug.Log("st");
			if (x2 > x1)
			{
				Globals.scriptslist[0].SetSprite(x2, y2, "start4");
			}
			if (x2 < x1)
			{
				Globals.scriptslist[0].SetSprite(x2, y2, "start2");
			}
			if (y2 < y1)
			{
				Globals.scriptslist[0].SetSprite(x2, y2, "start3");
			}
			if (y2 > y1)
			{
				Globals.scriptslist[0].SetSprite(x2, y2, "start1");
			}
		}
	}

	/// <summary>
	/// Reads the current puzzle's grid width and builds the board for it. It sizes cells to the
	/// screen, destroys and recreates the cell clones and background tiles, and places the bars,
	/// label and buttons around the board.
	/// </summary>
	public virtual void TekenLevel1keer()
	{
		index = 0;
		Globals.scherm = Globals.puzzelnummer / 36;
		int getal = Globals.puzzelnummer % 36;
		getal = puzzeltabel[getal] + Globals.scherm * 36;
		// Skips that many carriage returns (code 13) to reach the line. For lines after the first,
		// index then steps over one more character.
		ZetIndex(getal, 13);
		if (getal > 0)
		{
			index++;
		}
		Globals.mapbreedte = GetGetal();
		Debug.Log("mapbreedte bij tekenlevel1keer " + Globals.mapbreedte);
		index = 0;
		// The top-right screen corner's world coordinates are doubled to give the width and height
		// used for layout.
		float schermbreedte = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height)).x;
		float schermhoogte = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height)).y;
		schermbreedte *= 2f;
		schermhoogte *= 2f;
		float ratio = schermhoogte / schermbreedte;
		float bordwidth;
		float extrawidth;
		// Screens with a height/width ratio below 1.49 get a board two thirds of the height;
		// taller screens get the full width. For example, 12 x 15 gives a board of 10, and 10 x 15
		// also gives 10.
		if (ratio < 1.49f)
		{
			bordwidth = schermhoogte * 0.6666667f;
		}
		else
		{
			bordwidth = schermbreedte;
		}
		Globals.blokjew = bordwidth / Globals.mapbreedte;
		float spritebreedte = eentje.GetComponent<tk2dSprite>().GetBounds().size.x;
		float ratiow = Globals.blokjew / spritebreedte;
		// The prefab is scaled so that one sprite spans exactly one cell width before it is
		// cloned.
		eentje.transform.localScale = new Vector3(ratiow, ratiow, 1f);
		if (Globals.blokjesmap.Count > 0)
		{
			foreach (GameObject obj in Globals.blokjesmap)
			{
				Destroy(obj);
			}
		}
		if (Globals.achtergrondblokjesmap.Count > 0)
		{
			foreach (GameObject obj in Globals.achtergrondblokjesmap)
			{
				Destroy(obj);
			}
		}
		Globals.achtergrondblokjesmap.Clear();
		Globals.spritesmap.Clear();
		Globals.scriptsmap.Clear();
		Globals.blokjesmap.Clear();
		Vector3 pos = default(Vector3);
		Vector2 linkerbordhoek = default(Vector2);
		// Centre of the top-left cell. For example, a 5-wide grid with cell width 2 gives (-4, 4).
		linkerbordhoek.x = -(Globals.mapbreedte * Globals.blokjew) / 2 + Globals.blokjew / 2f;
		linkerbordhoek.y = Globals.mapbreedte * Globals.blokjew / 2 - Globals.blokjew / 2f;
		Debug.Log("linkerbordhoek.y " + linkerbordhoek.y + Globals.blokjew / 2);
		for (int i = 0; i < Globals.mapbreedte * Globals.mapbreedte; i++)
		{
			// Cells are laid out row-major. For example, with a width of 5, i = 7 is column 2, row
			// 1.
			pos = new Vector3(linkerbordhoek.x + (i % Globals.mapbreedte * Globals.blokjew), linkerbordhoek.y - Mathf.FloorToInt(i / Globals.mapbreedte) * Globals.blokjew, 10f);
			clone = (GameObject)Instantiate(eentje, pos, transform.rotation);
			Globals.spritesmap.Add(clone.GetComponent<tk2dSprite>());
			Globals.scriptsmap.Add(clone.GetComponent<Blokjescript>());
			// Clones start invisible and without colliders. Only cells that get a colour have
			// colliders turned on again, which limits what the raycast in Update can hit.
			clone.collider.enabled = false;
			clone.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
			Globals.blokjesmap.Add(clone);
		}
		eentje_achtergrond.transform.localScale = new Vector3(ratiow, ratiow, 1f);
		Vector2 achtergrondbordhoek = default(Vector2);
		extrawidth = (schermbreedte - bordwidth) / 2f;
		float extraheight = (schermhoogte - bordwidth) / 2f;
		int extrawidthaantalblokjes = (int)Mathf.Round(extrawidth / Globals.blokjew + 0.5f);
		int extraheightaantalblokjes = (int)Mathf.Round(extraheight / Globals.blokjew + 0.5f);
		int maxi = extrawidthaantalblokjes * 2 + Globals.mapbreedte;
		int maxj = extraheightaantalblokjes * 2 + Globals.mapbreedte;
		int startiloop = extrawidthaantalblokjes;
		int startjloop = extraheightaantalblokjes;
		int endiloop = maxi - extrawidthaantalblokjes - 1;
		int endjloop = maxj - extraheightaantalblokjes - 1;
		achtergrondbordhoek.x = linkerbordhoek.x - (extrawidthaantalblokjes * Globals.blokjew);
		achtergrondbordhoek.y = linkerbordhoek.y + (extraheightaantalblokjes * Globals.blokjew);
		for (int i = 0; i < maxj; i++)
		{
			for (int j = 0; j < maxi; j++)
			{
				pos = new Vector3(achtergrondbordhoek.x + j * Globals.blokjew, achtergrondbordhoek.y - i * Globals.blokjew, 12f);
				// The range check keeps only the mapbreedte x mapbreedte tiles under the board, so
				// the margin counts only shift the loop indices.
				if (j >= startiloop && i >= startjloop && j <= endiloop && i <= endjloop)
				{
					// The prefab itself is changed before each clone, so every tile copies this
					// sprite and tint.
					eentje_achtergrond.GetComponent<tk2dSprite>().SetSprite("platje6 h 180");
					eentje_achtergrond.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
					clone = (GameObject)Instantiate(eentje_achtergrond, pos, transform.rotation);
					Globals.achtergrondblokjesmap.Add(clone);
				}
			}
		}
		ratiow = (bordwidth + (Globals.blokjew * 2)) / balkonder.renderer.bounds.size.x;
		float helftehoogtebalk = balkonder.renderer.bounds.size.y / 2f;
		// The bars sit just outside the board's top and bottom edges, offset by half a bar height.
		float onderkant = -bordwidth / 2f * 1f - helftehoogtebalk;
		balkonder.transform.position = new Vector3(balkonder.transform.position.x, onderkant, balkonder.transform.position.z);
		float bovenkant = bordwidth / 2f * 1f + helftehoogtebalk;
		balkboven.transform.position = new Vector3(balkboven.transform.position.x, bovenkant, balkboven.transform.position.z);
		float puzzelnummerlabelhoogte = bordwidth / 2f + (schermhoogte - bordwidth) * 0.16f;
		puzzelnummerlabel.transform.position = new Vector3(puzzelnummerlabel.transform.position.x, puzzelnummerlabelhoogte, puzzelnummerlabel.transform.position.z);
		float knoppenpos = -bordwidth / 2f - (schermhoogte - bordwidth) * 0.2f;
		knoppen.transform.position = new Vector3(knoppen.transform.position.x, knoppenpos, knoppen.transform.position.z);
	}

	/// <summary>
	/// Spends one hint, persisting the count, and lays out the stored solution of the first colour
	/// that is not yet correct. That colour's cells are locked as endpoints, other colours' paths
	/// are cut where it crosses them, and the solve check runs.
	/// </summary>
	public virtual void GeefHint2()
	{
		aantalhints--;
		aantalhintslabel.text = aantalhints.ToString();
		aantalhintslabel.Commit();
		PlayerPrefs.SetInt("aantalhints", aantalhints);
		if (aantalhints == 0)
		{
			aantalhintslabel.gameObject.active = false;
			lampje.SetActive(true);
		}
		int num = default(int);
		int plek = default(int);
		int t = 1;
		int offset = default(int);
		// Stops at the first colour t that has a cell not carrying t or that is still unconnected
		// at its -1 separator.
		for (int i = 0; i < pteller; i++)
		{
			offset = puzzel[i];
			if (offset == -1)
			{
				if (!connectedlist[t - 1])
				{
					break;
				}
				t++;
			}
			else if (Globals.blokjesmap[offset].GetComponent<Blokjescript>().nummer != t)
			{
				break;
			}
		}
		Globals.SetArrays(t);
		// Empties colour t's drawn path except its first entry.
		for (int i = 1; i < Globals.spriteslist.Count; i++)
		{
			Globals.scriptslist[i].nummer = 0;
			Globals.scriptslist[i].gameObject.collider.enabled = false;
		}
		for (int i = 1; i < Globals.spriteslist.Count; i++)
		{
			Globals.scriptslist[i].SetBlokjeLeeg();
		}
		while (Globals.spriteslist.Count > 1)
		{
			Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
			Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
		}
		int j = 1;
		// Finds where colour t's run starts by counting separators. For puzzel [a,b,c,-1,d,...]
		// and t = 2, the loop passes the -1 at index 3 and ends with plek 4, which is d; for t =
		// 1, plek stays 0.
		for (plek = 0; j < t; plek++)
		{
			if (puzzel[plek] == -1)
			{
				j++;
			}
		}
		Globals.spriteslist.Clear();
		Globals.scriptslist.Clear();
		teller = 0;
		int x1 = default(int);
		int y1 = default(int);
		int x2 = default(int);
		int y2 = default(int);
		int x0 = default(int);
		int y0 = default(int);
		while (puzzel[plek] != -1)
		{
			offset = puzzel[plek];
			blokjescript = Globals.scriptsmap[offset];
			// A cell held by another colour cuts that colour's path there, as in GetblokjeScript,
			// and marks it disconnected.
			if (blokjescript.nummer > 0 && blokjescript.nummer != t)
			{
				connectedlist[blokjescript.nummer - 1] = false;
				Globals.SetArrays(blokjescript.nummer);
				if (blokjescript.id < Globals.spriteslist.Count)
				{
					num = blokjescript.id + 1;
					while (num < Globals.spriteslist.Count)
					{
						if (!Globals.scriptslist[num].startblokje)
						{
							Globals.scriptslist[num].nummer = 0;
							Globals.scriptslist[num].gameObject.collider.enabled = false;
							Globals.scriptslist[num].SetBlokjeLeeg();
						}
						num++;
					}
					while (Globals.spriteslist.Count > blokjescript.id)
					{
						Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
						Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
					}
					Debug.Log("scriptlist count na zooi " + Globals.scriptslist.Count);
				}
			}
			Globals.SetArrays(t);
			Globals.blokjesmap[offset].gameObject.collider.enabled = false;
			Globals.scriptsmap[offset].nummer = t;
			Globals.spritesmap[offset].color = colortabel[t - 1];
			Globals.spriteslist.Add(Globals.spritesmap[offset]);
			Globals.scriptslist.Add(Globals.scriptsmap[offset]);
			// Straight pieces are set on non-endpoint cells from the step direction;
			// BerekenTussenPijpen then turns the middle cell into a corner when needed.
			if (Globals.scriptslist.Count >= 2)
			{
				x1 = Globals.scriptslist[teller - 1].xstart;
				y1 = Globals.scriptslist[teller - 1].ystart;
				x2 = Globals.scriptslist[teller].xstart;
				y2 = Globals.scriptslist[teller].ystart;
				if (!Globals.scriptsmap[offset].startblokje)
				{
					if (x2 < x1)
					{
						Globals.scriptslist[teller].SetSprite(x2, y2, "pipe horizontaal");
					}
					if (x2 > x1)
					{
						Globals.scriptslist[teller].SetSprite(x2, y2, "pipe horizontaal");
					}
					if (y2 > y1)
					{
						Globals.scriptslist[teller].SetSprite(x2, y2, "pipe vertikaal");
					}
					if (y2 < y1)
					{
						Globals.scriptslist[teller].SetSprite(x2, y2, "pipe vertikaal");
					}
				}
			}
			if (Globals.scriptslist.Count >= 3)
			{
				x0 = Globals.scriptslist[teller - 2].xstart;
				y0 = Globals.scriptslist[teller - 2].ystart;
			}
			if (Globals.scriptslist.Count >= 2)
			{
				BerekenTussenPijpen(x0, y0, x1, y1, x2, y2);
			}
			// Each hinted cell is made an endpoint, which locks it: MouseDown restarts a path when
			// an endpoint is pressed, and the drag walk stops at endpoints.
			Globals.scriptsmap[offset].startblokje = true;
			connectedlist[t - 1] = true;
			teller++;
			plek++;
			Debug.Log("spriteslist count " + Globals.spriteslist.Count);
		}
		CheckPuzzelOpgelostNaHint();
	}

	/// <summary>
	/// Runs the same checks and scoring as CheckPuzzelOpgelost without painting an endpoint first.
	/// It uses blokjescript, the last cell GeefHint2 placed, as the colour to mark connected.
	/// </summary>
	public virtual void CheckPuzzelOpgelostNaHint()
	{
		bool opgelost = true;
		connectedlist[blokjescript.nummer - 1] = true;
		int aantal = 0;
		float startbijtellen = default(float);
		float schaalfactor = default(float);
		for (int i = 0; i < kleurteller; i++)
		{
			if (connectedlist[i] == opgelost)
			{
				aantal++;
			}
		}
		if (aantal == kleurteller)
		{
			aantal = 0;
			foreach (Blokjescript blokje in Globals.scriptsmap)
			{
				if (blokje.nummer > 0)
				{
					aantal++;
				}
			}
			if (aantal < Globals.mapbreedte * Globals.mapbreedte)
			{
				audio.PlayOneShot(halfopgelostgeluid);
				puzzelnummerlabel.text = "FILL BOARD";
				puzzelnummerlabel.Commit();
				foreach (Blokjescript blokje in Globals.scriptsmap)
				{
					if (blokje.nummer == 0)
					{
						blokje.Animeer(0f, 5f);
					}
				}
			}
			else
			{
				Globals.puzzelopgelost = true;
				audio.PlayOneShot(joingeluid);
				audio.PlayOneShot(wingeluid);
				puzzelnummerlabel.text = "SOLVED!";
				puzzelnummerlabel.Commit();
				bordjerecord.SetActive(true);
				Debug.Log(aantalmoves);
				string text = "WELL DONE";
				ster1.SetActive(true);
				ster2.SetActive(false);
				ster3.SetActive(false);
				if (aantalmoves + 1 <= minimummoves * 1.2f)
				{
					text = "VERY NICE!";
					ster2.SetActive(true);
				}
				if (aantalmoves + 1 == minimummoves)
				{
					text = "PERFECT!";
					ster3.SetActive(true);
				}
				eindbovenlabel.text = text;
				eindbovenlabel.Commit();
				eindonderlabel.text = (aantalmoves + 1).ToString();
				eindonderlabel.Commit();
				Globals.SaveRecords();
				int j = default(int);
				startbijtellen = 0f;
				schaalfactor = 0.8f / Globals.scriptsmap.Count;
				for (int i = 0; i < Globals.mapbreedte; i++)
				{
					j = 0;
					while (j <= i)
					{
						Globals.scriptsmap[i + j * (Globals.mapbreedte - 1)].Animeer(startbijtellen, 8f);
						startbijtellen += schaalfactor;
						j++;
					}
				}
				j = 1;
				while (j < Globals.mapbreedte)
				{
					for (int i = 0; i < Globals.mapbreedte - j; i++)
					{
						Globals.scriptsmap[Globals.mapbreedte * (j + 1) - 1 + i * (Globals.mapbreedte - 1)].Animeer(startbijtellen, 8f);
						startbijtellen += schaalfactor;
					}
					j++;
				}
				if (Globals.aantalpuzzelsgespeeld == 1)
				{
					vinger.SetActive(true);
				}
				if (Globals.aantalpuzzelsgespeeld == 2)
				{
					vinger.SetActive(false);
				}
				Globals.aantalpuzzelsgespeeld++;
				PlayerPrefs.SetInt("aantalpuzzelsgespeeld", Globals.aantalpuzzelsgespeeld);
			}
		}
		else
		{
			audio.PlayOneShot(joingeluid);
			aantalmoves++;
			startbijtellen = 0f;
			schaalfactor = 0.2f / Globals.scriptslist.Count;
			foreach (Blokjescript bj in Globals.scriptslist)
			{
				bj.Animeer(startbijtellen, 2f);
				startbijtellen += schaalfactor;
			}
			blokjescript.Animeer(startbijtellen, 2f);
		}
		pathgetekend = true;
		stop = true;
	}

	/// <summary>
	/// Compares the board cell by cell with puzzel_oplossing, takes the first mismatching solution
	/// number, and paints every cell of that number as a locked, connected cell with its kleurtabel
	/// sprite. Along the way it cuts any other colour's path that covers those cells.
	/// </summary>
	public virtual void GeefHint()
	{
		int num = 0;
		int num2 = 9999;
		foreach (GameObject blokje in Globals.blokjesmap)
		{
			num2 = puzzel_oplossing[num];
			if (num2 != blokje.GetComponent<Blokjescript>().nummer)
			{
				break;
			}
			num++;
		}
		nummer = num2;
		Globals.SetArrays(num2);
		int num3 = default(int);
		int num4 = default(int);
		num3 = 1;
		while (num3 < Globals.spriteslist.Count)
		{
			Globals.scriptslist[num3].nummer = 0;
			Globals.scriptslist[num3].gameObject.collider.enabled = false;
			num3++;
		}
		num3 = 1;
		while (num3 < Globals.spriteslist.Count)
		{
			Globals.scriptslist[num3].SetBlokjeLeeg();
			num3++;
		}
		num = 0;
		teller = 0;
		num4 = 0;
		while (num4 < Globals.mapbreedte * Globals.mapbreedte)
		{
			if (puzzel_oplossing[num4] != num2)
			{
				num4++;
				continue;
			}
			int num5 = num4 % Globals.mapbreedte;
			int num6 = num4 / Globals.mapbreedte;
			Debug.Log(num5);
			Debug.Log(num6);
			blokjescript = Globals.scriptsmap[num4];
			if (blokjescript.nummer > 0 && blokjescript.nummer != nummer)
			{
				connectedlist[blokjescript.nummer - 1] = false;
				Globals.SetArrays(blokjescript.nummer);
				if (blokjescript.id < Globals.spriteslist.Count)
				{
					num3 = blokjescript.id + 1;
					while (num3 < Globals.spriteslist.Count)
					{
						Globals.scriptslist[num3].nummer = 0;
						Globals.scriptslist[num3].gameObject.collider.enabled = false;
						num3++;
					}
					num3 = blokjescript.id + 1;
					while (num3 < Globals.spriteslist.Count)
					{
						Globals.scriptslist[num3].SetBlokjeLeeg();
						num3++;
					}
					while (Globals.spriteslist.Count > blokjescript.id)
					{
						Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
						Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
					}
					num3 = 1;
					while (num3 < Globals.spriteslist.Count)
					{
						// The remaining cells of the cut path are tinted white with alpha 0.5.
						Globals.spriteslist[num3].color = new Color(1f, 1f, 1f, alpha);
						num3++;
					}
					Debug.Log("scriptlist count na zooi " + Globals.scriptslist.Count);
				}
			}
			Globals.blokjesmap[num4].gameObject.collider.enabled = false;
			Globals.scriptsmap[num4].nummer = num2;
			Globals.spritesmap[num4].SetSprite(kleurtabel[num2 - 1]);
			Globals.scriptsmap[num4].SetSchaduwen();
			Globals.spritesmap[num4].color = new Color(1f, 1f, 1f, 1f);
			Globals.scriptsmap[num4].startblokje = true;
			connectedlist[num2 - 1] = true;
			num4++;
		}
	}

	/// <summary>
	/// Advances index past aantal occurrences of the character with code asciicode. With aantal 0
	/// it does nothing; with fewer occurrences than aantal, reading past the end of the string
	/// throws.
	/// </summary>
	public virtual void ZetIndex(int aantal, int asciicode)
	{
		char c = puzzelstring[0];
		int num = 0;
		while (num < aantal)
		{
			while (true)
			{
				c = puzzelstring[index];
				index++;
				if (c != asciicode)
				{
					continue;
				}
				break;
			}
			num++;
		}
	}

	/// <summary>
	/// Resets all board and path state and parses the current puzzle's line. It marks each colour's
	/// two endpoints and updates the labels. It also requests an interstitial if none is pending
	/// and can open the rating panel after a solve.
	/// </summary>
	public virtual void TekenPuzzel()
	{
		if (!interstitialloaded)
		{
			AdmobAd.Instance().LoadInterstitialAd(true);
			interstitialloaded = true;
		}
		aantalmoves = 0;
		minimummoves = 0;
		int num = default(int);
		for (num = 0; num < 256; num++)
		{
			puzzel[num] = 0;
		}
		for (num = 0; num < 16; num++)
		{
			connectedlist[num] = false;
		}
		Globals.ClearArrays();
		// Every cell is emptied and re-initialised; path lists are cleared first through
		// Globals.ClearArrays.
		foreach (Blokjescript blok in Globals.scriptsmap)
		{
			blok.nummer = 0;
			blok.id = 0;
			blok.startblokje = false;
			blok.SetBlokjeLeeg();
			blok.Init();
		}
		connected = 0;
		index = 0;
		int getal = default(int);
		Globals.scherm = Globals.puzzelnummer / 36;
		int nr = Globals.puzzelnummer % 36;
		Debug.Log("nr = " + nr);
		nr = puzzeltabel[nr] + Globals.scherm * 36;
		ZetIndex(nr, 13);
		if (nr > 0)
		{
			index++;
		}
		getal = GetGetal();
		Debug.Log("mapbreedte " + getal);
		// A width different from the current grid's loads the "PuzzelScene2" scene and returns
		// without drawing.
		if (getal != Globals.mapbreedte)
		{
			Globals.mapbreedte = getal;
			Debug.Log("getal " + getal);
			Debug.Log("mapbreedte " + Globals.mapbreedte);
			Application.LoadLevel("PuzzelScene2");
			return;
		}
		// Skips to the ';' (code 59) after the width, then reads numbers until the carriage
		// return; GetGetal results of -2 are not stored.
		ZetIndex(1, 59);
		char letter = puzzelstring[index];
		pteller = 0;
		while (letter != '\r')
		{
			letter = puzzelstring[index];
			getal = GetGetal();
			if (getal != -2)
			{
				puzzel[pteller] = getal;
				pteller++;
			}
		}
		puzzel[pteller] = -1;
		kleurteller = 1;
		GameObject blokje = null;
		// The first entry is colour 1's first endpoint. Each -1 separator marks the cell before it
		// as the end of one colour and the cell after it as the start of the next.
		getal = puzzel[0];
		blokje = Globals.blokjesmap[getal];
		blokje.GetComponent<tk2dSprite>().SetSprite(kleurtabel[1]);
		blokje.GetComponent<tk2dSprite>().color = colortabel[kleurteller - 1];
		blokje.GetComponent<Blokjescript>().nummer = kleurteller;
		blokje.GetComponent<Blokjescript>().startblokje = true;
		blokje.collider.enabled = true;
		for (num = 0; num < pteller; num++)
		{
			if (puzzel[num] == -1)
			{
				getal = puzzel[num - 1];
				blokje = Globals.blokjesmap[getal];
				blokje.GetComponent<tk2dSprite>().SetSprite(kleurtabel[1]);
				blokje.GetComponent<tk2dSprite>().color = colortabel[kleurteller - 1];
				blokje.GetComponent<Blokjescript>().nummer = kleurteller;
				blokje.GetComponent<Blokjescript>().startblokje = true;
				blokje.collider.enabled = true;
				kleurteller++;
				getal = puzzel[num + 1];
				blokje = Globals.blokjesmap[getal];
				blokje.GetComponent<tk2dSprite>().SetSprite(kleurtabel[1]);
				blokje.GetComponent<tk2dSprite>().color = colortabel[kleurteller - 1];
				blokje.GetComponent<Blokjescript>().nummer = kleurteller;
				blokje.GetComponent<Blokjescript>().startblokje = true;
				blokje.collider.enabled = true;
			}
		}
		// The entry at pteller - 2 becomes the last colour's far endpoint, and the entry at
		// pteller - 1 is set to -1 as the final separator.
		getal = puzzel[pteller - 2];
		blokje = Globals.blokjesmap[getal];
		blokje.GetComponent<tk2dSprite>().SetSprite(kleurtabel[1]);
		blokje.GetComponent<tk2dSprite>().color = colortabel[kleurteller - 1];
		blokje.GetComponent<Blokjescript>().nummer = kleurteller;
		blokje.GetComponent<Blokjescript>().startblokje = true;
		blokje.collider.enabled = true;
		minimummoves = kleurteller;
		puzzel[pteller - 1] = -1;
		foreach (Blokjescript blok in Globals.scriptsmap)
		{
			if (blok.startblokje)
			{
				blok.SetSchaduwen();
			}
		}
		puzzelnummerlabel.text = "PUZZLE " + (Globals.puzzelnummer + 1);
		puzzelnummerlabel.Commit();
		aantalhintslabel.text = aantalhints.ToString();
		aantalhintslabel.Commit();
		Debug.Log(pteller);
		Debug.Log(kleurteller);
		if (Globals.puzzelopgelost)
		{
			// After a solve, the rating panel opens at the sixth puzzle played, and at every
			// multiple of 30 until "didrate" is stored.
			if (Globals.aantalpuzzelsgespeeld == 6)
			{
				ratingbordje.SetActive(true);
			}
			if (!PlayerPrefs.HasKey("didrate") && Globals.aantalpuzzelsgespeeld % 30 == 0)
			{
				ratingbordje.SetActive(true);
			}
		}
		// Cleared so the "Plaat" ad check only applies right after a solve.
		Globals.puzzelopgelost = false;
	}

	public virtual void InterstitialLoaded()
	{
	}

	public virtual void InterstitialNotLoaded()
	{
	}

	/// <summary>
	/// Called once an interstitial has shown: the plate and result panel are hidden and the next
	/// puzzle is drawn.
	/// </summary>
	public virtual void InterstitialShowed()
	{
		plaat.SetActive(false);
		bordjerecord.SetActive(false);
		TekenPuzzel();
	}

	/// <summary>
	/// Adds 5 hints, shows the counter, closes the buy panel and persists the new count.
	/// </summary>
	public virtual void VijfHints()
	{
		aantalhints += 5;
		aantalhintslabel.gameObject.active = true;
		aantalhintslabel.text = aantalhints.ToString();
		aantalhintslabel.Commit();
		lampje.SetActive(false);
		bordjehints.SetActive(false);
		PlayerPrefs.SetInt("aantalhints", aantalhints);
	}

	public virtual void TwintigHints()
	{
		aantalhints += 20;
		aantalhintslabel.gameObject.active = true;
		aantalhintslabel.text = aantalhints.ToString();
		aantalhintslabel.Commit();
		lampje.SetActive(false);
		bordjehints.SetActive(false);
		PlayerPrefs.SetInt("aantalhints", aantalhints);
	}

	public virtual void VeertigHints()
	{
		aantalhints += 40;
		aantalhintslabel.gameObject.active = true;
		aantalhintslabel.text = aantalhints.ToString();
		aantalhintslabel.Commit();
		lampje.SetActive(false);
		bordjehints.SetActive(false);
		PlayerPrefs.SetInt("aantalhints", aantalhints);
	}

	public virtual void OnApplicationPause()
	{
		leftapp = true;
	}

	/// <summary>
	/// Opens the app link, waits 2 seconds, and opens the web page only if the game was not paused
	/// in that time. It then grants 10 hints either way, updates the label and persists the count.
	/// </summary>
	public virtual IEnumerator OpenFacebookPage()
	{
		leftapp = false;
		Application.OpenURL("fb://page/0000000000000000");
		yield return new WaitForSeconds(2f);
		if (leftapp)
		{
			leftapp = false;
		}
		else
		{
			leftapp = false;
			Application.OpenURL("https://www.facebook.com/GalmerenStudio");
		}
		aantalhints += 10;
		aantalhintslabel.gameObject.active = true;
		aantalhintslabel.text = aantalhints.ToString();
		aantalhintslabel.Commit();
		lampje.SetActive(false);
		bordjehints.SetActive(false);
		PlayerPrefs.SetInt("aantalhints", aantalhints);
	}

	public virtual int GetGetal()
	{
		// Reads the next number from puzzelstring at index and advances index past it through the
		// ref parameter.
		return Globals.GetGetal(puzzelstring, ref index);
	}
}
