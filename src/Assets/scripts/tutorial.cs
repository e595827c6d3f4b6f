/*
 * Runs a tutorial board for a path-connecting puzzle in which pairs of same-numbered end cells are
 * joined by dragging a path between them until every cell is filled. Start loads the puzzle text,
 * TekenLevel1keer builds the square grid of cell objects, and TekenPuzzel parses the chosen puzzle
 * line and marks the end cells. Presses and drags arrive through MouseDown and MouseDrag, which
 * walk the pointer's cells with GetblokjeScript and extend the path with Setblokje. A completed
 * connection ends in CheckPuzzelOpgelost, which scores the board. All board state lives in the
 * Globals maps and path lists, and the tutorial methods at the end place cells and move the finger
 * marker directly.
 */
using System;
using UnityEngine;

[Serializable]
public partial class tutorial : MonoBehaviour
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

	public GameObject knoplinks;

	public GameObject knoprechts;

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
	/// Last object made by Instantiate while the board or its background is built.
	/// </summary>
	private GameObject clone;

	/// <summary>
	/// Read position in puzzelstring; ZetIndex and GetGetal both advance it, so each parse step
	/// starts where the previous one stopped.
	/// </summary>
	private int index;

	/// <summary>
	/// Full text of the puzzle resource; each puzzle is one line ending in a carriage return.
	/// </summary>
	private string puzzelstring;

	/// <summary>
	/// Cell indices for each colour's route, with the routes separated by -1 entries; filled by
	/// TekenPuzzel and read by GeefHint2.
	/// </summary>
	private int[] puzzel;

	private int[] puzzel_oplossing;

	/// <summary>
	/// Sprite names passed to SetSprite, looked up by colour number minus one or at a fixed index.
	/// </summary>
	private string[] kleurtabel;

	/// <summary>
	/// Tint per colour number minus one, applied to end cells and to tutorial cells.
	/// </summary>
	private Color[] colortabel;

	/// <summary>
	/// Number of colours in the current puzzle; CheckPuzzelOpgelost needs this many connected
	/// entries before the board counts as joined.
	/// </summary>
	private int kleurteller;

	private int connected;

	/// <summary>
	/// One flag per colour number minus one, set when that colour's two ends are joined and cleared
	/// when its path is cut or touched again.
	/// </summary>
	private bool[] connectedlist;

	/// <summary>
	/// Set to the colour count, so a perfect game joins each colour exactly once.
	/// </summary>
	private int minimummoves;

	/// <summary>
	/// Connections made before the final one; the final connection is added as +1 when the score is
	/// shown.
	/// </summary>
	private int aantalmoves;

	private Ray ray;

	private RaycastHit hit;

	private Vector3 mousepos;

	private Vector3 newmousepos;

	/// <summary>
	/// Alpha used for cells on a path still being drawn; CheckPuzzelOpgelost sets them back to
	/// opaque.
	/// </summary>
	private float alpha;

	/// <summary>
	/// Sprite id of the pressed cell, copied onto every cell that Setblokje adds.
	/// </summary>
	private int sprite_id;

	/// <summary>
	/// Cell script most recently looked up by GetblokjeScript or MouseDown, or null when the lookup
	/// fell off the board; Setblokje appends this object, so it must belong to the cell being set.
	/// </summary>
	private Blokjescript blokjescript;

	private tk2dSprite spritescript;

	private bool touch;

	/// <summary>
	/// Set once a connection is completed; while true, MouseDrag returns early and GetblokjeScript
	/// skips trimming and cutting. MouseDown clears it.
	/// </summary>
	private bool pathgetekend;

	/// <summary>
	/// Colour number of the path being drawn, taken from the pressed cell.
	/// </summary>
	private int nummer;

	private int xstart;

	private int ystart;

	/// <summary>
	/// Cell that the path currently ends in, in column and row; MouseDrag moves it one cell at a
	/// time.
	/// </summary>
	private int xmap;

	private int ymap;

	/// <summary>
	/// Cell under the pointer during a drag; reset to the path end after each drag step.
	/// </summary>
	private int targetxmap;

	private int targetymap;

	/// <summary>
	/// Id of the last cell in the active path; Setblokje gives the next cell teller+1, so a cell's
	/// id matches its index in scriptslist.
	/// </summary>
	private int teller;

	/// <summary>
	/// Count of numbers read into puzzel for the current puzzle line.
	/// </summary>
	private int pteller;

	/// <summary>
	/// Raised by GetblokjeScript or CheckPuzzelOpgelost to end the stepping loops in MouseDrag
	/// early.
	/// </summary>
	private bool stop;

	private bool knoptouch;

	private Transform knop;

	private Vector3 scale;

	private bool interstitialDidLoad;

	private float speeltijd;

	private int aantalhints;

	private int maxtijd;

	public GameObject vingertutorial;

	/// <summary>
	/// Zero-based line of the puzzle resource to play; that many lines are skipped before parsing.
	/// </summary>
	private int puzzeltutorialnummer;

	/// <summary>
	/// Resources path of the text asset holding the puzzles.
	/// </summary>
	private string tutorialpack;

	public virtual void Start()
	{
		// Sprite name table; where an index is written more than once, the last write is the value
		// kept.
		kleurtabel[0] = "transparent blue";
		kleurtabel[1] = "yellow";
		kleurtabel[1] = "startpunt";
		kleurtabel[2] = "bright green";
		kleurtabel[3] = "red";
		kleurtabel[4] = "magenta";
		kleurtabel[5] = "dark purple";
		kleurtabel[6] = "pearl dark grey";
		kleurtabel[7] = "sand blue";
		kleurtabel[8] = "dark flesh";
		kleurtabel[9] = "warm gold";
		kleurtabel[10] = "transparent red";
		kleurtabel[11] = "bright pink";
		kleurtabel[12] = "reddish brown";
		kleurtabel[13] = "lime";
		kleurtabel[14] = "olive green";
		kleurtabel[15] = "light flesh";
		// Tint table; later writes to the same index replace earlier ones, so only the final write
		// per index has any effect.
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
		interstitialDidLoad = false;
		// Puzzles played defaults to 1 on first launch; it drives the finger hint and the rating
		// prompt.
		Globals.aantalpuzzelsgespeeld = PlayerPrefs.GetInt("aantalpuzzelsgespeeld", 1);
		speeltijd = PlayerPrefs.GetFloat("speeltijd");
		aantalhints = PlayerPrefs.GetInt("aantalhints");
		// The hint count label shows when hints remain; otherwise the lamp object shows instead.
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
		// In a locked pack the left and right buttons are greyed and their colliders switched off,
		// so they cannot be pressed.
		if (Globals.lockedpack)
		{
			tk2dSprite sprite = (tk2dSprite)knoplinks.GetComponent("tk2dSprite");
			sprite.color = new Color(0.7f, 0.7f, 0.7f, 1f);
			tk2dSprite sprite2 = (tk2dSprite)knoprechts.GetComponent("tk2dSprite");
			sprite2.color = new Color(0.7f, 0.7f, 0.7f, 1f);
			knoprechts.collider.enabled = false;
			knoplinks.collider.enabled = false;
		}
		Debug.Log("speeltijd " + speeltijd);
		Globals.LoadRecords();
		// Resources.Load returns null for a missing asset, and the next line would then throw.
		TextAsset textAsset = (TextAsset)Resources.Load(tutorialpack, typeof(TextAsset));
		puzzelstring = textAsset.text;
		// The board must be built before TekenPuzzel, because TekenPuzzel indexes the cell maps
		// that TekenLevel1keer fills.
		TekenLevel1keer();
		TekenPuzzel();
	}

	public virtual void Update()
	{
		// GetKey is true on every frame the key is held, so the scene load is requested on each of
		// those frames; on Android the back button reports as Escape.
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("Scene3b");
		}
	}

	/// <summary>
	/// Starts or resumes drawing from the pressed cell: it selects that cell's colour, trims the
	/// colour's path back to the pressed cell, and restarts the path when an end cell is pressed.
	/// </summary>
	public virtual void MouseDown(Vector3 pos)
	{
		// World position to grid cell: with blokjew 0.5 and a 5-wide board, x = 0 gives round(0 +
		// 2.5 - 0.25) = 2, the middle column, and the leftmost cell centre x = -1 gives round(-2 +
		// 2.25) = 0. The y axis is negated because rows count downward.
		xmap = (int)Mathf.Round(pos.x / Globals.blokjew + Globals.mapbreedte / 2f - Globals.blokjew / 2);
		ymap = (int)Mathf.Round(-pos.y / Globals.blokjew + Globals.mapbreedte / 2f - Globals.blokjew / 2);
		pathgetekend = false;
		if (xmap >= 0 && ymap >= 0 && xmap < Globals.mapbreedte && ymap < Globals.mapbreedte)
		{
			blokjescript = Globals.scriptsmap[ymap * Globals.mapbreedte + xmap];
			spritescript = Globals.spritesmap[ymap * Globals.mapbreedte + xmap];
		}
		nummer = blokjescript.nummer;
		sprite_id = spritescript.spriteId;
		teller = blokjescript.id;
		// A colour number of 0 means an empty cell; colour numbers start at 1, hence the minus
		// one.
		if (blokjescript.nummer > 0)
		{
			audio.PlayOneShot(touchgeluid);
			connectedlist[blokjescript.nummer - 1] = false;
			touch = true;
		}
		// SetArrays is called with the colour number before spriteslist and scriptslist are read,
		// and every list edit in this class follows such a call.
		Globals.SetArrays(nummer);
		// Pressing a cell partway along a path cuts the path after it: later cells get number 0
		// and no collider, are emptied, and are removed from both lists. Teller then points at the
		// pressed cell again so new cells continue from it.
		if (blokjescript.id + 1 < Globals.spriteslist.Count)
		{
			int num = blokjescript.id + 1;
			while (num < Globals.spriteslist.Count)
			{
				Globals.scriptslist[num].nummer = 0;
				Globals.scriptslist[num].gameObject.collider.enabled = false;
				num++;
			}
			num = blokjescript.id + 1;
			while (num < Globals.spriteslist.Count)
			{
				Globals.scriptslist[num].SetBlokjeLeeg();
				num++;
			}
			while (Globals.spriteslist.Count > blokjescript.id + 1)
			{
				Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
				Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
			}
			teller = blokjescript.id;
		}
		// Every path cell except the first, the end cell the path began at, is tinted white at the
		// drawing alpha.
		int num2 = 0;
		while (num2 < Globals.spriteslist.Count)
		{
			if (num2 > 0)
			{
				Globals.spriteslist[num2].color = new Color(1f, 1f, 1f, alpha);
			}
			num2++;
		}
		// Pressing an end cell starts that colour's path over with just this cell, even if a path
		// already ran from it or from the other end.
		if (blokjescript.startblokje)
		{
			Globals.spriteslist.Clear();
			Globals.scriptslist.Clear();
			xstart = xmap;
			ystart = ymap;
			Globals.spriteslist.Add(spritescript);
			Globals.scriptslist.Add(blokjescript);
		}
	}

	/// <summary>
	/// Extends the active path toward the pointer's cell, stepping one cell at a time along the
	/// longer axis and tracking the shorter axis as a fraction, so the path always moves between
	/// edge-sharing cells.
	/// </summary>
	public virtual void MouseDrag(Vector3 pos)
	{
		int num;
		// The cell is worked out from Input.mousePosition through the main camera; the pos
		// argument is not read.
		newmousepos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		targetxmap = (int)Mathf.Round(newmousepos.x / Globals.blokjew + Globals.mapbreedte / 2f - Globals.blokjew / 2);
		targetymap = (int)Mathf.Round(-newmousepos.y / Globals.blokjew + Globals.mapbreedte / 2f - Globals.blokjew / 2);
		if (targetxmap != xmap || targetymap != ymap)
		{
			// After a connection is finished no more cells are added until the next press clears
			// pathgetekend.
			if (pathgetekend)
			{
				return;
			}
			stop = false;
			// num2 and num3 are the column and row distance to the pointer. When both are equal in
			// size the x branch runs and the y branch is skipped.
			float num2 = targetxmap - xmap;
			float num3 = targetymap - ymap;
			float num4 = ymap;
			float num5 = xmap;
			float num6;
			// X-major walk. For a move of +4 columns and +2 rows, num6 = 0.5, so the fractional
			// row goes 0.5, 1.0, 1.5, 2.0 and rounds to 0, 1, 2, 2 relative to the start.
			if (!(Mathf.Abs(num2) < Mathf.Abs(num3)))
			{
				num6 = num3 / num2;
				if (!(num2 <= 0f))
				{
					// Each pass first adds the current cell if it holds another number, then adds
					// the next cell in x and only then moves to the rounded row. A row change is
					// therefore filled on the following pass, turning a diagonal step into a
					// horizontal step followed by a vertical one.
					for (num = 0; num <= num2; num++)
					{
						GetblokjeScript(xmap, ymap);
						if (stop)
						{
							break;
						}
						if (num > 0)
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
						// On the last pass only the current cell is handled; the x step is skipped
						// so the walk ends on the target column.
						if (!(num >= num2))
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
							// The cell at the new column and rounded row is looked up before
							// moving there; leaving the board or reaching an end cell ends the
							// walk at the current cell.
							xmap++;
							num4 += num6;
							GetblokjeScript(xmap, (int)Mathf.Round(num4));
							if (blokjescript == null || blokjescript.startblokje)
							{
								break;
							}
							ymap = (int)Mathf.Round(num4);
						}
					}
				}
				// Same walk toward lower columns, with the fractional row moved by -num6 on each
				// step.
				if (!(num2 >= 0f))
				{
					for (num = 0; num >= num2; num--)
					{
						GetblokjeScript(xmap, ymap);
						if (stop)
						{
							break;
						}
						if (num < 0)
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
						// When num reaches num2 the target column is reached and the loop breaks
						// after handling the current cell.
						if (num != num2)
						{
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
							num4 += -num6;
							GetblokjeScript(xmap, (int)Mathf.Round(num4));
							if (blokjescript == null || blokjescript.startblokje)
							{
								break;
							}
							ymap = (int)Mathf.Round(num4);
							continue;
						}
						break;
					}
				}
			}
			// Y-major walk, the mirror of the x branch: rows step by one and the column follows
			// num6 = dx/dy.
			if (!(Mathf.Abs(num3) <= Mathf.Abs(num2)))
			{
				num6 = num2 / num3;
				if (!(num3 <= 0f))
				{
					for (num = 0; num <= num3; num++)
					{
						GetblokjeScript(xmap, ymap);
						if (stop)
						{
							break;
						}
						if (num > 0)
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
						if (num != num3)
						{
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
							num5 += num6;
							GetblokjeScript((int)Mathf.Round(num5), ymap);
							if (blokjescript == null || blokjescript.startblokje)
							{
								break;
							}
							xmap = (int)Mathf.Round(num5);
							continue;
						}
						break;
					}
				}
				if (!(num3 >= 0f))
				{
					for (num = 0; num >= num3; num--)
					{
						GetblokjeScript(xmap, ymap);
						if (stop)
						{
							break;
						}
						if (num < 0)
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
						if (num != num3)
						{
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
							num5 += -num6;
							GetblokjeScript((int)Mathf.Round(num5), ymap);
							if (blokjescript == null || blokjescript.startblokje)
							{
								break;
							}
							xmap = (int)Mathf.Round(num5);
							continue;
						}
						break;
					}
				}
			}
			// The target is reset to where the path really ends, so the next drag event measures
			// from there.
			mousepos = newmousepos;
			targetxmap = xmap;
			targetymap = ymap;
		}
	}

	public virtual void MouseUp(Vector3 pos)
	{
	}

	/// <summary>
	/// Looks up the cell at (x_map, y_map) into blokjescript and spritescript and reacts to it: it
	/// stops on another colour's end cell, completes the connection at this colour's far end, trims
	/// this colour's path back when it is re-entered, and cuts another colour's path that is
	/// crossed.
	/// </summary>
	public virtual void GetblokjeScript(int x_map, int y_map)
	{
		// Null signals off-board to the callers; spritescript keeps its previous value in that
		// case.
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
		// Another colour's end cell blocks the path.
		if (blokjescript.startblokje && blokjescript.nummer != nummer)
		{
			stop = true;
			return;
		}
		// Reaching a same-numbered end cell other than the one the path began from
		// (scriptslist[0]) means the two ends are joined.
		if (blokjescript.nummer == nummer && blokjescript.startblokje && (Globals.scriptslist[0].xstart != blokjescript.xstart || Globals.scriptslist[0].ystart != blokjescript.ystart))
		{
			CheckPuzzelOpgelost();
		}
		// Re-entering a cell of the same path: everything after it is removed, so drawing backward
		// erases the path.
		if (blokjescript.nummer == nummer && !pathgetekend)
		{
			Globals.SetArrays(blokjescript.nummer);
			int num;
			if (blokjescript.id + 1 < Globals.spriteslist.Count)
			{
				num = blokjescript.id + 1;
				while (num < Globals.spriteslist.Count)
				{
					Globals.scriptslist[num].nummer = 0;
					Globals.scriptslist[num].gameObject.collider.enabled = false;
					num++;
				}
				num = blokjescript.id + 1;
				while (num < Globals.spriteslist.Count)
				{
					Globals.scriptslist[num].SetBlokjeLeeg();
					num++;
				}
				while (Globals.spriteslist.Count > blokjescript.id + 1)
				{
					Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
					Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
				}
				teller = blokjescript.id;
				if (blokjescript.startblokje)
				{
					Debug.Log("spriteslist " + Globals.spriteslist.Count);
					// If only the end cell remains, the drag position is snapped to it and the
					// walk stops, leaving a path of one cell.
					if (Globals.spriteslist.Count == 1)
					{
						xmap = blokjescript.xstart;
						ymap = blokjescript.ystart;
						targetxmap = blokjescript.xstart;
						targetymap = blokjescript.ystart;
						stop = true;
					}
				}
			}
		}
		// The rest handles crossing another colour's path; empty cells, same-colour cells and
		// finished drags return here.
		if (blokjescript.nummer <= 0 || blokjescript.nummer == nummer || pathgetekend)
		{
			return;
		}
		// The crossed colour loses its connection and its path is cut at the crossed cell. The
		// crossed cell itself leaves that colour's lists but keeps its look until Setblokje
		// repaints it for the drawing colour.
		connectedlist[blokjescript.nummer - 1] = false;
		Globals.SetArrays(blokjescript.nummer);
		if (blokjescript.id >= Globals.spriteslist.Count)
		{
			return;
		}
		int num2 = blokjescript.id + 1;
		while (num2 < Globals.spriteslist.Count)
		{
			Globals.scriptslist[num2].nummer = 0;
			Globals.scriptslist[num2].gameObject.collider.enabled = false;
			num2++;
		}
		num2 = blokjescript.id + 1;
		while (num2 < Globals.spriteslist.Count)
		{
			Globals.scriptslist[num2].SetBlokjeLeeg();
			num2++;
		}
		// This trims to id rather than id+1, so the crossed cell is also removed from the crossed
		// colour's lists.
		while (Globals.spriteslist.Count > blokjescript.id)
		{
			Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
			Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
		}
		// The crossed path's remaining cells after its end cell go back to the drawing alpha.
		num2 = 1;
		while (num2 < Globals.spriteslist.Count)
		{
			Globals.spriteslist[num2].color = new Color(1f, 1f, 1f, alpha);
			num2++;
		}
		Debug.Log("scriptlist count na zooi " + Globals.scriptslist.Count);
	}

	/// <summary>
	/// Scores a completed connection. If all colours are joined it either asks for the empty cells
	/// to be filled or shows the solved panel and stars; otherwise it counts a move and plays a
	/// short animation along the path.
	/// </summary>
	public virtual void CheckPuzzelOpgelost()
	{
		bool val = true;
		// The caller's blokjescript is the end cell just reached, so its number picks the colour
		// to mark as joined.
		connectedlist[blokjescript.nummer - 1] = true;
		int num = 0;
		float num2 = 0f;
		float num3 = 0f;
		for (int i = 0; i < kleurteller; i++)
		{
			if (connectedlist[i] == val)
			{
				num++;
			}
		}
		// Only the first kleurteller flags are counted, one per colour in this puzzle.
		if (num == kleurteller)
		{
			num = 0;
			foreach (Blokjescript blokje in Globals.scriptsmap)
			{
				if (blokje.nummer > 0)
				{
					num++;
				}
			}
			// All colours are joined but some cells are still empty: the paths are made opaque and
			// the empty cells are animated as a prompt.
			if (num < Globals.mapbreedte * Globals.mapbreedte)
			{
				audio.PlayOneShot(halfopgelostgeluid);
				puzzelnummerlabel.text = "FILL BOARD";
				puzzelnummerlabel.Commit();
				foreach (tk2dSprite sprite in Globals.spriteslist)
				{
					sprite.color = new Color(1f, 1f, 1f, 1f);
				}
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
				plaat.SetActive(true);
				bordjerecord.SetActive(true);
				Debug.Log(aantalmoves);
				string text = "WELL DONE";
				ster1.SetActive(true);
				ster2.SetActive(false);
				ster3.SetActive(false);
				// Stars for a 5-colour puzzle: 5 moves give three stars and PERFECT, 6 moves pass
				// 6 <= 6.0 for two stars, and 7 moves get one star.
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
				eindonderlabel.text = "PUZZLE SOLVED\nIN " + (aantalmoves + 1).ToString() + " MOVES";
				eindonderlabel.Commit();
				Globals.SaveRecords();
				foreach (tk2dSprite sprite in Globals.spriteslist)
				{
					sprite.color = new Color(1f, 1f, 1f, 1f);
				}
				num2 = 0f;
				// Solved-board wave with a delay step of 0.8 divided by the cell count. The first
				// loop covers the diagonals from the top-left corner: for a 3-wide board, index j
				// + k*(n-1) visits 0, then 1 and 3, then 2, 4 and 6.
				num3 = 0.8f / Globals.scriptsmap.Count;
				for (int j = 0; j < Globals.mapbreedte; j++)
				{
					for (int k = 0; k <= j; k++)
					{
						Globals.scriptsmap[j + k * (Globals.mapbreedte - 1)].Animeer(num2, 8f);
						num2 += num3;
					}
				}
				// The second loop covers the diagonals below the main one: for width 3 it visits 5
				// and 7, then 8. That gives all 9 cells, with the last delayed 8 steps.
				for (int l = 1; l < Globals.mapbreedte; l++)
				{
					for (int m = 0; m < Globals.mapbreedte - l; m++)
					{
						Globals.scriptsmap[Globals.mapbreedte * (l + 1) - 1 + m * (Globals.mapbreedte - 1)].Animeer(num2, 8f);
						num2 += num3;
					}
				}
				// The finger hint appears after the first solved puzzle and is hidden after the
				// second; the count is saved so it survives restarts.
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
			// A non-final connection counts as one move. The path animates with delays spread over
			// 0.2, for example 0, 0.05, 0.1 and 0.15 for four cells, and the end cell that was
			// reached animates last at 0.2.
			audio.PlayOneShot(joingeluid);
			aantalmoves++;
			num2 = 0f;
			num3 = 0.2f / Globals.scriptslist.Count;
			foreach (Blokjescript bj in Globals.scriptslist)
			{
				bj.Animeer(num2, 2f);
				num2 += num3;
			}
			blokjescript.Animeer(num2, 2f);
		}
		// Both flags are set in every branch, so the current drag adds nothing more after a
		// connection.
		pathgetekend = true;
		stop = true;
	}

	/// <summary>
	/// Paints the cell at (x_map, y_map) with the pressed sprite and the drawing alpha, gives it id
	/// teller+1 and the drawing number, and appends it to that colour's path. It appends
	/// blokjescript and spritescript, so GetblokjeScript must have just been called for the same
	/// cell.
	/// </summary>
	public virtual void Setblokje(int x_map, int y_map)
	{
		// The collider is switched on so the cell can be pressed later to resume or trim the path.
		Globals.blokjesmap[y_map * Globals.mapbreedte + x_map].gameObject.collider.enabled = true;
		Globals.spritesmap[y_map * Globals.mapbreedte + x_map].SetSprite(sprite_id);
		Globals.spritesmap[y_map * Globals.mapbreedte + x_map].color = new Color(1f, 1f, 1f, alpha);
		teller++;
		Globals.scriptsmap[y_map * Globals.mapbreedte + x_map].id = teller;
		Globals.scriptsmap[y_map * Globals.mapbreedte + x_map].nummer = nummer;
		// The lists are switched back to the drawing colour here, because cutting a crossed path
		// in GetblokjeScript may have left them on the other colour.
		Globals.SetArrays(nummer);
		Globals.scriptslist.Add(blokjescript);
		Globals.spriteslist.Add(spritescript);
		Globals.scriptsmap[y_map * Globals.mapbreedte + x_map].SetSchaduwen();
	}

	/// <summary>
	/// Builds the visible board: it reads the board width from the chosen puzzle line, sizes cells
	/// to the screen, spawns one hidden cell per grid position and background tiles beneath them,
	/// and lines up the bars, labels, buttons and finger around the board.
	/// </summary>
	public virtual void TekenLevel1keer()
	{
		// Skips puzzeltutorialnummer lines; the extra index++ steps over the line feed that
		// follows each carriage return. The first number on the line is the board width.
		index = 0;
		ZetIndex(puzzeltutorialnummer, 13);
		if (puzzeltutorialnummer > 0)
		{
			index++;
		}
		Globals.mapbreedte = GetGetal();
		Debug.Log("mapbreedte bij tekenlevel1keer " + Globals.mapbreedte);
		index = 0;
		// The top-right screen corner is doubled to give the full visible width and height, which
		// holds when the view is centred on the origin.
		float schermbreedte = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height)).x;
		float schermhoogte = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height)).y;
		schermbreedte *= 2f;
		schermhoogte *= 2f;
		float ratio = schermhoogte / schermbreedte;
		float bordwidth = 0f;
		// Tall screens (height at least 1.49 times width) fit the board to the width; wider ones
		// use two thirds of the height. For example, 10 by 13.3 units has ratio 1.33 and gives a
		// board of about 8.87.
		if (!(ratio < 1.49f))
		{
			bordwidth = schermbreedte;
		}
		else
		{
			bordwidth = schermhoogte * 0.6666667f;
		}
		// Cell size: a board 10 units wide with width 5 gives blokjew 2, and the template is
		// scaled so its sprite width equals that.
		Globals.blokjew = bordwidth / Globals.mapbreedte;
		float spritebreedte = eentje.GetComponent<tk2dSprite>().GetBounds().size.x;
		float ratiow = Globals.blokjew / spritebreedte;
		eentje.transform.localScale = new Vector3(ratiow, ratiow, 1f);
		// Cells and tiles from an earlier build are destroyed before the lists are cleared, so
		// rebuilding does not leave stray objects.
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
		Vector3 pos = new Vector3(0f, 0f, 0f);
		int i = 0;
		int j = 0;
		Vector2 linkerbordhoek = new Vector2(0f, 0f);
		// Centre of the top-left cell: width 5 and blokjew 2 give (-4, 4).
		linkerbordhoek.x = (-Globals.mapbreedte * Globals.blokjew) / 2f + Globals.blokjew / 2f;
		linkerbordhoek.y = (Globals.mapbreedte * Globals.blokjew) / 2f - Globals.blokjew / 2f;
		Debug.Log("linkerbordhoek.y " + linkerbordhoek.y + Globals.blokjew / 2);
		for (i = 0; i < Globals.mapbreedte * Globals.mapbreedte; i++)
		{
			// Cells are laid out row-major to match the y*width+x indexing: cell 7 is column 2,
			// row 1, at (0, 2). Z 10 sits in front of the background at 12.
			pos = new Vector3(linkerbordhoek.x + (i % Globals.mapbreedte * Globals.blokjew), linkerbordhoek.y - Mathf.FloorToInt(i / Globals.mapbreedte) * Globals.blokjew, 10f);
			clone = (GameObject)Instantiate(eentje, pos, transform.rotation);
			Globals.spritesmap.Add(clone.GetComponent<tk2dSprite>());
			Globals.scriptsmap.Add(clone.GetComponent<Blokjescript>());
			clone.collider.enabled = false;
			// Cells start fully transparent and with no collider; TekenPuzzel and drawing make
			// them visible.
			clone.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
			Globals.blokjesmap.Add(clone);
		}
		eentje_achtergrond.transform.localScale = new Vector3(ratiow, ratiow, 1f);
		Vector2 achtergrondbordhoek = new Vector2(0f, 0f);
		float extrawidth = (schermbreedte - bordwidth) / 2f;
		float extraheight = (schermhoogte - bordwidth) / 2f;
		// Margins are counted in whole cells. The start and end bounds below cover exactly the
		// board's own columns and rows, so tiles are placed only under the board.
		int extrawidthaantalblokjes = (int)Mathf.Round(extrawidth / Globals.blokjew + 0.5f);
		int extraheightaantalblokjes = (int)Mathf.Round(extraheight / Globals.blokjew + 0.5f);
		int maxi = extrawidthaantalblokjes * 2 + Globals.mapbreedte;
		int maxj = extraheightaantalblokjes * 2 + Globals.mapbreedte;
		int startiloop = extrawidthaantalblokjes;
		int startjloop = extraheightaantalblokjes;
		int endiloop = maxi - extrawidthaantalblokjes - 1;
		int endjloop = maxj - extraheightaantalblokjes - 1;
		achtergrondbordhoek.x = linkerbordhoek.x - extrawidthaantalblokjes * Globals.blokjew;
		achtergrondbordhoek.y = linkerbordhoek.y + extraheightaantalblokjes * Globals.blokjew;
		j = 0;
		while (j < maxj)
		{
			for (i = 0; i < maxi; i++)
			{
				pos = new Vector3(achtergrondbordhoek.x + i * Globals.blokjew, achtergrondbordhoek.y - j * Globals.blokjew, 12f);
				if (i >= startiloop && j >= startjloop && i <= endiloop && j <= endjloop)
				{
					// The template's sprite and colour are set before each Instantiate, so every
					// clone copies them.
					eentje_achtergrond.GetComponent<tk2dSprite>().SetSprite("platje6 h 180");
					eentje_achtergrond.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
					clone = (GameObject)Instantiate(eentje_achtergrond, pos, transform.rotation);
					Globals.achtergrondblokjesmap.Add(clone);
				}
			}
			j++;
		}
		// The bars are placed with their inner edges on the board edges, half a bar height beyond
		// them.
		float helftehoogtebalk = balkonder.renderer.bounds.size.y / 2f;
		Vector3 bpos = balkonder.transform.position;
		bpos.y = -bordwidth / 2f - helftehoogtebalk;
		balkonder.transform.position = bpos;
		Vector3 bbpos = balkboven.transform.position;
		bbpos.y = bordwidth / 2f + helftehoogtebalk;
		balkboven.transform.position = bbpos;
		Vector3 puzzelnummerlabelpos = puzzelnummerlabel.transform.position;
		// The title label sits 16% of the spare height above the board and the buttons 27% below
		// it.
		puzzelnummerlabelpos.y = bordwidth / 2f + (schermhoogte - bordwidth) * 0.16f;
		puzzelnummerlabel.transform.position = puzzelnummerlabelpos;
		Vector3 knoppenbordpos = knoppen.transform.position;
		knoppenbordpos.y = -bordwidth / 2f - (schermhoogte - bordwidth) * 0.27f;
		knoppen.transform.position = knoppenbordpos;
		// The finger starts near the bottom-left cell, 0.7 cell in from the left edge and 0.2 cell
		// up from the bottom.
		Vector3 vingerpos = vingertutorial.transform.position;
		vingerpos.x = -bordwidth / 2f + Globals.blokjew * 0.7f;
		vingertutorial.transform.position = vingerpos;
		Vector3 vingerpos2 = vingertutorial.transform.position;
		vingerpos2.y = -bordwidth / 2f + Globals.blokjew * 0.2f;
		vingertutorial.transform.position = vingerpos2;
		// Board width, cell size and one-cell step vectors in each direction are published as
		// PlayMaker global variables.
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmFloat("bordwidth").Value = bordwidth;
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmFloat("blokjew").Value = Globals.blokjew;
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmVector3("incx").Value = new Vector3(Globals.blokjew, 0f, 0f);
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmVector3("decx").Value = new Vector3(-Globals.blokjew, 0f, 0f);
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmVector3("incy").Value = new Vector3(0f, Globals.blokjew, 0f);
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmVector3("decy").Value = new Vector3(0f, -Globals.blokjew, 0f);
		Debug.Log("blokjew " + Globals.blokjew);
	}

	/// <summary>
	/// Same board sizing and cell creation as TekenLevel1keer, but cells keep the template's
	/// colour, no background tiles are made, the bars are not moved, and the label and buttons sit
	/// at 22% and 29% of the spare height.
	/// </summary>
	public virtual void TekenLevel1keerrrr()
	{
		index = 0;
		ZetIndex(puzzeltutorialnummer, 13);
		if (puzzeltutorialnummer > 0)
		{
			index++;
		}
		Globals.mapbreedte = GetGetal();
		Debug.Log("mapbreedte bij tekenlevel1keer " + Globals.mapbreedte);
		index = 0;
		float x = Camera.main.ScreenToWorldPoint(new Vector2((float)Screen.width, (float)Screen.height)).x;
		float y = Camera.main.ScreenToWorldPoint(new Vector2((float)Screen.width, (float)Screen.height)).y;
		x *= 2f;
		y *= 2f;
		float num = y / x;
		float num2 = 0f;
		if (!(num < 1.49f))
		{
			num2 = x;
		}
		else
		{
			num2 = y * 0.6666667f;
		}
		Globals.blokjew = num2 / (float)Globals.mapbreedte;
		float num4 = ((tk2dSprite)eentje.GetComponent(typeof(tk2dSprite))).GetBounds().size.x;
		float num5 = Globals.blokjew / num4;
		eentje.transform.localScale = new Vector3(num5, num5, 1f);
		if (Globals.blokjesmap.Count > 0)
		{
			foreach (GameObject blokjesmap in Globals.blokjesmap)
			{
				Destroy(blokjesmap);
			}
		}
		if (Globals.achtergrondblokjesmap.Count > 0)
		{
			foreach (GameObject achtergrondblokjesmap in Globals.achtergrondblokjesmap)
			{
				Destroy(achtergrondblokjesmap);
			}
		}
		Globals.achtergrondblokjesmap.Clear();
		Globals.spritesmap.Clear();
		Globals.scriptsmap.Clear();
		Globals.blokjesmap.Clear();
		Vector3 position = new Vector3(0f, 0f, 0f);
		int num6 = 0;
		Vector2 vector = new Vector2(0f, 0f);
		vector.x = (float)(-Globals.mapbreedte * Globals.blokjew) / 2f + (float)Globals.blokjew / 2f;
		vector.y = (float)(Globals.mapbreedte * Globals.blokjew) / 2f - (float)Globals.blokjew / 2f;
		Debug.Log("linkerbordhoek.y " + vector.y + Globals.blokjew / 2);
		for (num6 = 0; num6 < Globals.mapbreedte * Globals.mapbreedte; num6++)
		{
			position = new Vector3(vector.x + (float)(num6 % Globals.mapbreedte * Globals.blokjew), vector.y - Mathf.FloorToInt(num6 / Globals.mapbreedte) * Globals.blokjew, 10f);
			clone = (GameObject)Instantiate(eentje, position, transform.rotation);
			Globals.spritesmap.Add((tk2dSprite)clone.GetComponent(typeof(tk2dSprite)));
			Globals.scriptsmap.Add((Blokjescript)clone.GetComponent(typeof(Blokjescript)));
			clone.collider.enabled = false;
			Globals.blokjesmap.Add(clone);
		}
		eentje_achtergrond.transform.localScale = new Vector3(num5, num5, 1f);
		Vector3 position2 = puzzelnummerlabel.transform.position;
		position2.y = num2 / 2f + (y - num2) * 0.22f;
		puzzelnummerlabel.transform.position = position2;
		Vector3 position3 = knoppen.transform.position;
		position3.y = (0f - num2) / 2f - (y - num2) * 0.29f;
		knoppen.transform.position = position3;
		Vector3 position4 = vingertutorial.transform.position;
		position4.x = (0f - num2) / 2f + (float)Globals.blokjew * 0.7f;
		vingertutorial.transform.position = position4;
		Vector3 position5 = vingertutorial.transform.position;
		position5.y = (0f - num2) / 2f + (float)Globals.blokjew * 0.2f;
		vingertutorial.transform.position = position5;
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmFloat("bordwidth").Value = num2;
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmFloat("blokjew").Value = (float)Globals.blokjew;
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmVector3("incx").Value = new Vector3((float)Globals.blokjew, 0f, 0f);
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmVector3("decx").Value = new Vector3(-Globals.blokjew, 0f, 0f);
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmVector3("incy").Value = new Vector3(0f, (float)Globals.blokjew, 0f);
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmVector3("decy").Value = new Vector3(0f, -Globals.blokjew, 0f);
		Debug.Log("blokjew " + Globals.blokjew);
	}

	/// <summary>
	/// Uses up one hint and redraws the first colour that is not yet right along its route from
	/// puzzel. Cells of other colours in the way are cut from their paths, and the hinted cells
	/// become fixed like end cells.
	/// </summary>
	public virtual void GeefHint2()
	{
		aantalhints--;
		aantalhintslabel.text = aantalhints.ToString();
		aantalhintslabel.Commit();
		PlayerPrefs.SetInt("aantalhints", aantalhints);
		// At zero hints the counter hides and the lamp shows, as Start does.
		if (aantalhints == 0)
		{
			aantalhintslabel.gameObject.active = false;
			lampje.SetActive(true);
		}
		int num = default(int);
		// Walks puzzel with num2 as the current colour: a -1 moves on only if that colour is
		// joined, and any cell not holding num2 stops the walk, so num2 ends as the first colour
		// that is unjoined or off its route.
		int num2 = 1;
		for (int i = 0; i < pteller; i++)
		{
			int num3 = puzzel[i];
			if (num3 == -1)
			{
				if (!connectedlist[num2 - 1])
				{
					break;
				}
				num2++;
			}
			else if (Globals.blokjesmap[num3].GetComponent<Blokjescript>().nummer != num2)
			{
				break;
			}
		}
		// The hinted colour's path is cleared back to its first list entry.
		Globals.SetArrays(num2);
		num = 1;
		while (num < Globals.spriteslist.Count)
		{
			Globals.scriptslist[num].nummer = 0;
			Globals.scriptslist[num].gameObject.collider.enabled = false;
			num++;
		}
		num = 1;
		while (num < Globals.spriteslist.Count)
		{
			Globals.scriptslist[num].SetBlokjeLeeg();
			num++;
		}
		while (Globals.spriteslist.Count > 1)
		{
			Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
			Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
		}
		// Finds the start of colour num2's route by skipping num2-1 separators. With num2 = 2 and
		// puzzel = [3, 4, -1, 8, 9, -1], num5 ends at 3, the entry 8.
		int num4 = 1;
		int num5;
		for (num5 = 0; num4 < num2; num5++)
		{
			if (puzzel[num5] == -1)
			{
				num4++;
			}
		}
		// Every cell of the route up to the next -1 is taken over for the hinted colour.
		while (puzzel[num5] != -1)
		{
			int num6 = puzzel[num5];
			blokjescript = Globals.scriptsmap[num6];
			// A cell held by another colour cuts that colour's path at the cell, the same way
			// GetblokjeScript does when a path is crossed.
			if (blokjescript.nummer > 0 && blokjescript.nummer != num2)
			{
				connectedlist[blokjescript.nummer - 1] = false;
				Globals.SetArrays(blokjescript.nummer);
				if (blokjescript.id < Globals.spriteslist.Count)
				{
					num = blokjescript.id + 1;
					while (num < Globals.spriteslist.Count)
					{
						Globals.scriptslist[num].nummer = 0;
						Globals.scriptslist[num].gameObject.collider.enabled = false;
						num++;
					}
					num = blokjescript.id + 1;
					while (num < Globals.spriteslist.Count)
					{
						Globals.scriptslist[num].SetBlokjeLeeg();
						num++;
					}
					while (Globals.spriteslist.Count > blokjescript.id)
					{
						Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
						Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
					}
					num = 1;
					while (num < Globals.spriteslist.Count)
					{
						Globals.spriteslist[num].color = new Color(1f, 1f, 1f, alpha);
						num++;
					}
					Debug.Log("scriptlist count na zooi " + Globals.scriptslist.Count);
				}
			}
			// Switches back to the hinted colour's lists before appending, since the cut above may
			// have switched them.
			Globals.SetArrays(num2);
			Globals.scriptsmap[num6].nummer = num2;
			Globals.spritesmap[num6].SetSprite(kleurtabel[num2 - 1]);
			Globals.scriptsmap[num6].SetSchaduwen();
			Globals.spritesmap[num6].color = new Color(1f, 1f, 1f, alpha);
			// Marking hinted cells as end cells lets GetblokjeScript treat them as barriers for
			// other colours.
			Globals.scriptsmap[num6].startblokje = true;
			connectedlist[num2 - 1] = true;
			Globals.spriteslist.Add(Globals.spritesmap[num6]);
			Globals.scriptslist.Add(Globals.scriptsmap[num6]);
			num5++;
		}
		Debug.Log("spriteslist count " + Globals.spriteslist.Count);
		// blokjescript is the last route cell here, so the check scores the hinted colour; if
		// other colours are still open it counts as a move.
		CheckPuzzelOpgelost();
	}

	/// <summary>
	/// Finds the first cell whose number differs from puzzel_oplossing and fills every cell with
	/// that solution number. Each filled cell becomes an opaque fixed end cell, and any path of
	/// another colour running through it is cut.
	/// </summary>
	public virtual void GeefHint()
	{
		int num = 0;
		int num2 = 9999;
		// If every cell matches, num2 keeps the last compared value; with no cells it stays 9999.
		foreach (GameObject obj in Globals.blokjesmap)
		{
			num2 = puzzel_oplossing[num];
			if (num2 != obj.GetComponent<Blokjescript>().nummer)
			{
				break;
			}
			num++;
		}
		nummer = num2;
		Globals.SetArrays(num2);
		int num3 = 1;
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
		// The filled cells are not appended to the path lists, and teller restarts at 0.
		teller = 0;
		for (num3 = 0; num3 < Globals.mapbreedte * Globals.mapbreedte; num3++)
		{
			if (puzzel_oplossing[num3] != num2)
			{
				continue;
			}
			int num4 = num3 % Globals.mapbreedte;
			int num5 = num3 / Globals.mapbreedte;
			Debug.Log(num4);
			Debug.Log(num5);
			blokjescript = Globals.scriptsmap[num3];
			// This is the same path-cutting step as in GeefHint2.
			if (blokjescript.nummer > 0 && blokjescript.nummer != nummer)
			{
				connectedlist[blokjescript.nummer - 1] = false;
				Globals.SetArrays(blokjescript.nummer);
				if (blokjescript.id < Globals.spriteslist.Count)
				{
					int num6 = blokjescript.id + 1;
					while (num6 < Globals.spriteslist.Count)
					{
						Globals.scriptslist[num6].nummer = 0;
						Globals.scriptslist[num6].gameObject.collider.enabled = false;
						num6++;
					}
					num6 = blokjescript.id + 1;
					while (num6 < Globals.spriteslist.Count)
					{
						Globals.scriptslist[num6].SetBlokjeLeeg();
						num6++;
					}
					while (Globals.spriteslist.Count > blokjescript.id)
					{
						Globals.spriteslist.RemoveAt(Globals.spriteslist.Count - 1);
						Globals.scriptslist.RemoveAt(Globals.scriptslist.Count - 1);
					}
					num6 = 1;
					while (num6 < Globals.spriteslist.Count)
					{
						Globals.spriteslist[num6].color = new Color(1f, 1f, 1f, alpha);
						num6++;
					}
					Debug.Log("scriptlist count na zooi " + Globals.scriptslist.Count);
				}
			}
			// The collider is turned off, so these hint cells cannot be pressed.
			Globals.blokjesmap[num3].gameObject.collider.enabled = false;
			Globals.scriptsmap[num3].nummer = num2;
			Globals.spritesmap[num3].SetSprite(kleurtabel[num2 - 1]);
			Globals.scriptsmap[num3].SetSchaduwen();
			Globals.spritesmap[num3].color = new Color(1f, 1f, 1f, 1f);
			Globals.scriptsmap[num3].startblokje = true;
			connectedlist[num2 - 1] = true;
		}
	}

	/// <summary>
	/// Moves index just past the aantal-th later occurrence of the character with code asciicode.
	/// Callers pass 13 (carriage return) to skip lines and 59 (semicolon) to skip a field.
	/// </summary>
	public virtual void ZetIndex(int aantal, int asciicode)
	{
		// An empty puzzelstring throws here, and a missing delimiter runs index past the end,
		// which also throws.
		char c = puzzelstring[0];
		for (int i = 0; i < aantal; i++)
		{
			while (true)
			{
				c = puzzelstring[index];
				index++;
				if (c == asciicode)
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// Resets all puzzle state, parses the chosen puzzle line into puzzel, and marks and tints both
	/// end cells of each colour. It needs the cell maps from TekenLevel1keer and reloads the scene
	/// when the line's board width differs from the built one.
	/// </summary>
	public virtual void TekenPuzzel()
	{
		aantalmoves = 0;
		minimummoves = 0;
		for (int i = 0; i < 256; i++)
		{
			puzzel[i] = 0;
		}
		for (int j = 0; j < 16; j++)
		{
			connectedlist[j] = false;
		}
		// Every cell is reset to empty before the new puzzle is placed.
		Globals.ClearArrays();
		foreach (Blokjescript blok in Globals.scriptsmap)
		{
			blok.nummer = 0;
			blok.id = 0;
			blok.startblokje = false;
			blok.Init();
		}
		connected = 0;
		index = 0;
		int getal = 0;
		ZetIndex(puzzeltutorialnummer, 13);
		if (puzzeltutorialnummer > 0)
		{
			index++;
		}
		getal = GetGetal();
		Debug.Log("mapbreedte " + getal);
		// A different width needs a new board, so the width is stored in Globals and the puzzle
		// scene is loaded again.
		if (getal != Globals.mapbreedte)
		{
			Globals.mapbreedte = getal;
			Debug.Log("getal " + getal);
			Debug.Log("mapbreedte " + Globals.mapbreedte);
			Application.LoadLevel("PuzzelScene");
		}
		// The route list starts after the first semicolon on the line.
		ZetIndex(1, 59);
		char letter = puzzelstring[index];
		pteller = 0;
		// Numbers are read until the carriage return ending the line; GetGetal results of -2 are
		// not stored.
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
		// A -1 after the last value ends the list for the loops that follow.
		puzzel[pteller] = -1;
		kleurteller = 1;
		GameObject blokje = null;
		// The first value is the first colour's starting cell.
		getal = puzzel[0];
		blokje = Globals.blokjesmap[getal];
		blokje.GetComponent<tk2dSprite>().SetSprite(kleurtabel[1]);
		blokje.GetComponent<tk2dSprite>().color = colortabel[kleurteller - 1];
		blokje.GetComponent<Blokjescript>().nummer = kleurteller;
		blokje.GetComponent<Blokjescript>().startblokje = true;
		blokje.collider.enabled = true;
		// Each -1 separator marks two end cells: the entry before it ends the current colour and
		// the entry after it starts the next, which is where kleurteller counts up.
		for (int k = 0; k < pteller; k++)
		{
			if (puzzel[k] != -1)
			{
				continue;
			}
			getal = puzzel[k - 1];
			blokje = Globals.blokjesmap[getal];
			blokje.GetComponent<tk2dSprite>().SetSprite(kleurtabel[1]);
			blokje.GetComponent<tk2dSprite>().color = colortabel[kleurteller - 1];
			blokje.GetComponent<Blokjescript>().nummer = kleurteller;
			blokje.GetComponent<Blokjescript>().startblokje = true;
			blokje.collider.enabled = true;
			kleurteller++;
			getal = puzzel[k + 1];
			blokje = Globals.blokjesmap[getal];
			blokje.GetComponent<tk2dSprite>().SetSprite(kleurtabel[1]);
			blokje.GetComponent<tk2dSprite>().color = colortabel[kleurteller - 1];
			blokje.GetComponent<Blokjescript>().nummer = kleurteller;
			blokje.GetComponent<Blokjescript>().startblokje = true;
			blokje.collider.enabled = true;
		}
		// puzzel[pteller-2] is taken as the last colour's final cell, and the next entry is then
		// overwritten with -1 so the route list ends with a separator.
		getal = puzzel[pteller - 2];
		blokje = Globals.blokjesmap[getal];
		blokje.GetComponent<tk2dSprite>().SetSprite(kleurtabel[1]);
		blokje.GetComponent<tk2dSprite>().color = colortabel[kleurteller - 1];
		blokje.GetComponent<Blokjescript>().nummer = kleurteller;
		blokje.GetComponent<Blokjescript>().startblokje = true;
		blokje.collider.enabled = true;
		// The fewest moves equals the colour count, one connection per colour.
		minimummoves = kleurteller;
		puzzel[pteller - 1] = -1;
		foreach (Blokjescript blok in Globals.scriptsmap)
		{
			if (blok.startblokje)
			{
				blok.SetSchaduwen();
			}
		}
		aantalhintslabel.text = aantalhints.ToString();
		aantalhintslabel.Commit();
		Debug.Log(pteller);
		Debug.Log(kleurteller);
		// When the previous puzzle was solved, the rating panel shows after the sixth puzzle, and
		// after every 30th until a didrate key is saved.
		if (Globals.puzzelopgelost)
		{
			if (Globals.aantalpuzzelsgespeeld == 6)
			{
				ratingbordje.SetActive(true);
			}
			if (!PlayerPrefs.HasKey("didrate") && Globals.aantalpuzzelsgespeeld % 30 == 0)
			{
				ratingbordje.SetActive(true);
			}
		}
		Globals.puzzelopgelost = false;
	}

	/// <summary>
	/// Same parsing as TekenPuzzel, but end cells take the sprite at kleurtabel[colour-1] with no
	/// tint, and no rating check is made.
	/// </summary>
	public virtual void TekenPuzzellll()
	{
		aantalmoves = 0;
		minimummoves = 0;
		for (int i = 0; i < 256; i++)
		{
			puzzel[i] = 0;
		}
		for (int j = 0; j < 16; j++)
		{
			connectedlist[j] = false;
		}
		Globals.ClearArrays();
		foreach (Blokjescript scriptsmap in Globals.scriptsmap)
		{
			scriptsmap.nummer = 0;
			scriptsmap.id = 0;
			scriptsmap.startblokje = false;
			scriptsmap.Init();
		}
		connected = 0;
		index = 0;
		int num = 0;
		ZetIndex(puzzeltutorialnummer, 13);
		if (puzzeltutorialnummer > 0)
		{
			index++;
		}
		num = GetGetal();
		Debug.Log("mapbreedte " + num);
		if (num != Globals.mapbreedte)
		{
			Globals.mapbreedte = num;
			Debug.Log("getal " + num);
			Debug.Log("mapbreedte " + Globals.mapbreedte);
			Application.LoadLevel("PuzzelScene");
		}
		ZetIndex(1, 59);
		char c = puzzelstring[index];
		pteller = 0;
		while (c != '\r')
		{
			c = puzzelstring[index];
			num = GetGetal();
			if (num != -2)
			{
				puzzel[pteller] = num;
				pteller++;
			}
		}
		puzzel[pteller] = -1;
		kleurteller = 1;
		GameObject gameObject = null;
		num = puzzel[0];
		gameObject = Globals.blokjesmap[num];
		((tk2dSprite)gameObject.GetComponent(typeof(tk2dSprite))).SetSprite(kleurtabel[kleurteller - 1]);
		((Blokjescript)gameObject.GetComponent(typeof(Blokjescript))).nummer = kleurteller;
		((Blokjescript)gameObject.GetComponent(typeof(Blokjescript))).startblokje = true;
		gameObject.collider.enabled = true;
		for (int k = 0; k < pteller; k++)
		{
			if (puzzel[k] != -1)
			{
				continue;
			}
			num = puzzel[k - 1];
			gameObject = Globals.blokjesmap[num];
			((tk2dSprite)gameObject.GetComponent(typeof(tk2dSprite))).SetSprite(kleurtabel[kleurteller - 1]);
			((Blokjescript)gameObject.GetComponent(typeof(Blokjescript))).nummer = kleurteller;
			((Blokjescript)gameObject.GetComponent(typeof(Blokjescript))).startblokje = true;
			gameObject.collider.enabled = true;
			kleurteller++;
			num = puzzel[k + 1];
			gameObject = Globals.blokjesmap[num];
			((tk2dSprite)gameObject.GetComponent(typeof(tk2dSprite))).SetSprite(kleurtabel[kleurteller - 1]);
			((Blokjescript)gameObject.GetComponent(typeof(Blokjescript))).nummer = kleurteller;
			((Blokjescript)gameObject.GetComponent(typeof(Blokjescript))).startblokje = true;
			gameObject.collider.enabled = true;
		}
		num = puzzel[pteller - 2];
		gameObject = Globals.blokjesmap[num];
		((tk2dSprite)gameObject.GetComponent(typeof(tk2dSprite))).SetSprite(kleurtabel[kleurteller - 1]);
		((Blokjescript)gameObject.GetComponent(typeof(Blokjescript))).nummer = kleurteller;
		((Blokjescript)gameObject.GetComponent(typeof(Blokjescript))).startblokje = true;
		gameObject.collider.enabled = true;
		minimummoves = kleurteller;
		puzzel[pteller - 1] = -1;
		foreach (Blokjescript scriptsmap2 in Globals.scriptsmap)
		{
			if (scriptsmap2.startblokje)
			{
				scriptsmap2.SetSchaduwen();
			}
		}
		aantalhintslabel.text = aantalhints.ToString();
		aantalhintslabel.Commit();
		Debug.Log(pteller);
		Debug.Log(kleurteller);
		Globals.puzzelopgelost = false;
	}

	/// <summary>
	/// Places the finger at a position given in cells: (2, -1) with blokjew 1.5 moves it to x 3, y
	/// -1.5. The z position is kept.
	/// </summary>
	public virtual void SetVingerPos(Vector3 pos)
	{
		float vingerx = pos.x * Globals.blokjew;
		Vector3 vingerpos = vingertutorial.transform.position;
		vingerpos.x = vingerx;
		vingertutorial.transform.position = vingerpos;
		float vingery = pos.y * Globals.blokjew;
		Vector3 vingerpos2 = vingertutorial.transform.position;
		vingerpos2.y = vingery;
		vingertutorial.transform.position = vingerpos2;
	}

	/// <summary>
	/// Places an end cell for a scripted tutorial step. info carries the column, row and colour
	/// number, each truncated to an int, and the cell is appended to that colour's path.
	/// </summary>
	public virtual void SetBlokjeStartTutorial(Vector3 info)
	{
		int num = (int)info.x;
		int num2 = (int)info.y;
		int num3 = (int)info.z;
		Globals.SetArrays(num3);
		Globals.spritesmap[num2 * Globals.mapbreedte + num].SetSprite("startpunt");
		Globals.scriptsmap[num2 * Globals.mapbreedte + num].nummer = num3;
		Globals.spritesmap[num2 * Globals.mapbreedte + num].color = colortabel[num3 - 1];
		blokjescript = Globals.scriptsmap[num2 * Globals.mapbreedte + num];
		spritescript = Globals.spritesmap[num2 * Globals.mapbreedte + num];
		Globals.scriptslist.Add(blokjescript);
		Globals.spriteslist.Add(spritescript);
		Debug.Log(123);
	}

	/// <summary>
	/// Places a path cell for a scripted tutorial step, choosing its pipe or end sprite from the
	/// cell position and appending it to the colour's path.
	/// </summary>
	public virtual void SetBlokjeTutorial(Vector3 info)
	{
		int num = (int)info.x;
		int num2 = (int)info.y;
		int num3 = (int)info.z;
		Globals.SetArrays(num3);
		// The default applies to positions outside the table; each of the 25 cells of a 5 by 5
		// board has its own entry below.
		string text = "pipe horizontaal";
		if (num == 0 && num2 == 4)
		{
			text = "start2";
		}
		if (num == 1 && num2 == 4)
		{
			text = "pipe horizontaal";
		}
		if (num == 2 && num2 == 4)
		{
			text = "pipe horizontaal";
		}
		if (num == 3 && num2 == 4)
		{
			text = "pipe horizontaal";
		}
		if (num == 4 && num2 == 4)
		{
			text = "pipe krom 3";
		}
		if (num == 4 && num2 == 3)
		{
			text = "pipe vertikaal";
		}
		if (num == 4 && num2 == 2)
		{
			text = "pipe vertikaal";
		}
		if (num == 4 && num2 == 1)
		{
			text = "start3";
		}
		if (num == 4 && num2 == 0)
		{
			text = "start4";
		}
		if (num == 3 && num2 == 0)
		{
			text = "pipe krom 1";
		}
		if (num == 3 && num2 == 1)
		{
			text = "pipe vertikaal";
		}
		if (num == 3 && num2 == 2)
		{
			text = "pipe vertikaal";
		}
		if (num == 3 && num2 == 3)
		{
			text = "start1";
		}
		if (num == 0 && num2 == 0)
		{
			text = "start3";
		}
		if (num == 0 && num2 == 1)
		{
			text = "pipe vertikaal";
		}
		if (num == 0 && num2 == 2)
		{
			text = "pipe vertikaal";
		}
		if (num == 0 && num2 == 3)
		{
			text = "pipe krom 4";
		}
		if (num == 1 && num2 == 3)
		{
			text = "start4";
		}
		if (num == 2 && num2 == 3)
		{
			text = "start1";
		}
		if (num == 2 && num2 == 2)
		{
			text = "pipe vertikaal";
		}
		if (num == 2 && num2 == 1)
		{
			text = "pipe vertikaal";
		}
		if (num == 2 && num2 == 0)
		{
			text = "start3";
		}
		if (num == 1 && num2 == 0)
		{
			text = "start3";
		}
		if (num == 1 && num2 == 1)
		{
			text = "pipe vertikaal";
		}
		if (num == 1 && num2 == 2)
		{
			text = "start1";
		}
		// The cell gets no id and no collider here, unlike Setblokje.
		Globals.spritesmap[num2 * Globals.mapbreedte + num].SetSprite(text);
		Globals.scriptsmap[num2 * Globals.mapbreedte + num].nummer = num3;
		Globals.spritesmap[num2 * Globals.mapbreedte + num].color = colortabel[num3 - 1];
		blokjescript = Globals.scriptsmap[num2 * Globals.mapbreedte + num];
		spritescript = Globals.spritesmap[num2 * Globals.mapbreedte + num];
		Globals.scriptslist.Add(blokjescript);
		Globals.spriteslist.Add(spritescript);
	}

	/// <summary>
	/// Plays the same staggered join animation as a non-final connection in CheckPuzzelOpgelost,
	/// with blokjescript animated last.
	/// </summary>
	public virtual void JoinBlokjes()
	{
		float startbijtellen = 0f;
		float schaalfactor = 0.2f / Globals.scriptslist.Count;
		foreach (Blokjescript bj in Globals.scriptslist)
		{
			bj.Animeer(startbijtellen, 2f);
			startbijtellen += schaalfactor;
		}
		blokjescript.Animeer(startbijtellen, 2f);
	}

	/// <summary>
	/// Clears the first five colours' paths: the cells between the two ends are emptied and set to
	/// 0, and both lists are then emptied. The end entries keep their numbers.
	/// </summary>
	public virtual void ResetBlokjes()
	{
		Debug.Log(1234);
		for (int i = 0; i < 5; i++)
		{
			Globals.SetArrays(i + 1);
			for (int j = 1; j < Globals.scriptslist.Count - 1; j++)
			{
				Globals.scriptslist[j].nummer = 0;
				Globals.scriptslist[j].SetBlokjeLeeg();
			}
			Globals.scriptslist.Clear();
			Globals.spriteslist.Clear();
		}
	}

	/// <summary>
	/// Allocates tables for up to 256 route entries and 16 colours, and sets the drawing alpha and
	/// the resource name.
	/// </summary>
	public tutorial()
	{
		puzzel = new int[256];
		puzzel_oplossing = new int[256];
		kleurtabel = new string[16];
		colortabel = new Color[16];
		connectedlist = new bool[16];
		alpha = 0.5f;
		maxtijd = 90;
		tutorialpack = "eigenpack1";
	}

	public virtual void Main()
	{
	}

	/// <summary>
	/// Reads the next number at index through Globals.GetGetal; passing index by ref keeps the
	/// shared read position moving.
	/// </summary>
	public virtual int GetGetal()
	{
		return Globals.GetGetal(puzzelstring, ref index);
	}
}
