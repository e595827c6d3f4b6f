// The start: does Unity's part for the game's scripts and no more. It builds each scene that the code loads
// by name, with the objects, names, layers and children that the scripts look for, runs the frames, and
// takes the input commands, one a line, from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Speler
{
	/// <summary>
	/// The scene's main script, made anew by each LaadScene that succeeds; the fsm command sends
	/// its messages to this script's object.
	/// </summary>
	public static MonoBehaviour script;
	/// <summary>
	/// Objects that have had Start in the loaded scene, so that Frame sends Start once to each; an
	/// object that begins inactive gets Start in the first frame it is active.
	/// </summary>
	static HashSet<GameObject> gestart = new HashSet<GameObject>();
	/// <summary>
	/// Each object made by Maak, under its name, plus the aliases set below; a later object of the
	/// same name replaces the earlier one.
	/// </summary>
	static Dictionary<string, GameObject> velden;
	/// <summary>
	/// The only messages the fsm command may send.
	/// </summary>
	static string[] fsmacties = { "SetVingerPos", "SetBlokjeStartTutorial", "SetBlokjeTutorial", "JoinBlokjes", "ResetBlokjes" };

	public static void Main(string[] args)
	{
		// Only a first argument of exactly "lego" picks that flavour; no argument, or any other,
		// gives the plain one.
		Begin(args.Length > 0 && args[0] == "lego");
		string regel;
		while ((regel = Console.ReadLine()) != null) Opdracht(regel);
	}

	// a new run: no PlayerPrefs kept from an earlier one, the flavour, then the first scene
	public static void Begin(bool lego)
	{
		PlayerPrefs.DeleteAll();
		Time.time = 0;
		// One frame is a thirtieth of a second, so "wait 2" runs 60 frames.
		Time.deltaTime = 1 / 30f;
		Globals.mode = lego ? "lego" : null;
		LaadScene("Scene2b");
		Frame();
	}

	public static bool LaadScene(string naam)
	{
		// An unknown name returns false before anything is cleared, so the current scene and its
		// script stay as they were.
		Type type = null;
		if (naam == "Scene2b") type = typeof(scene2b);
		if (naam == "Scene3b") type = typeof(scene3b);
		if (naam == "Scene3b2") type = typeof(scene3b2);
		if (naam == "PuzzelScene" || naam == "PuzzelScene2") type = typeof(GameManager2);
		// The tutorial flavour follows Globals.mode, which Begin sets.
		if (naam == "Tutorial") type = Globals.mode == "lego" ? typeof(tutorial2) : typeof(tutorial);
		if (type == null)
		{
			Console.WriteLine(naam + " is not in this build");
			return false;
		}
		Console.WriteLine("scene " + naam);
		Application.loadedLevelName = naam;
		// The old objects are only dropped from the list, not destroyed: Find, Frame and Raycast
		// no longer see them, and clearing gestart lets the new ones get Start.
		GameObject.alle.Clear();
		gestart.Clear();
		Time.timeSinceLevelLoad = 0;
		velden = new Dictionary<string, GameObject>();
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		Camera.main = camera.AddComponent<Camera>();
		GameObject knoppen = Maak("knoppen", camera, 0, -4, 1, 1, null);
		// Under the camera at (0, 0, -10), local (0, -4, 10) is world (0, -4, 0); Maak had set the
		// local z to 0.
		knoppen.transform.localPosition = new Vector3(0, -4, 10);
		Maak("home", knoppen, -2.6f, 0, 1.1f, 1.1f, "knoppen");
		Maak("vinger", null, 0, 0, 1, 1, null).SetActive(false);
		Maak("balkboven", null, 0, 4.5f, 7, 0.5f, null);
		Maak("balkonder", null, 0, -4.5f, 7, 0.5f, null);
		// It has no layer and so no collider: it is never hit and never listed.
		Maak("eentje_achtergrond", null, 0, 0, 1, 1, null).transform.position = new Vector3(0, 0, 12);
		if (type == typeof(scene2b))
		{
			Bord("facebookbordje", "noknop", "laterknop", "rateknop");
			// The template button, with its "label" text, leaves the scene at once, so only the
			// script's copies are tapped.
			Prefab(Maak("knop", null, 0, 0, 6, 0.8f, "menuknoppen"), "label");
		}
		if (type == typeof(scene3b) || type == typeof(scene3b2))
		{
			Tekst("puzzellabel", camera, 0, 4).transform.localPosition = new Vector3(0, 4, 10);
			Prefab(Maak("tegeltje", null, 0, 0, 1, 1, "tegeltjes"), "Label");
			Prefab(Maak("grijsscrollbolletje", null, 0, 0, 0.2f, 0.2f, null), null);
			Maak("witscrollbolletje", null, 0, 0, 0.2f, 0.2f, null);
		}
		// GameManager2, tutorial and tutorial2 get the board pieces.
		if (type != typeof(scene2b) && type != typeof(scene3b) && type != typeof(scene3b2))
		{
			GameObject eentje = Maak("eentje", null, 0, 0, 1, 1, "blokjes");
			// The particle field points at the template's own child, so Instantiate points each
			// copy at its own particle.
			eentje.AddComponent<Blokjescript>().particle = Maak("particle", eentje, 0, 0, 1, 1, null);
			velden["particle"].AddComponent<ParticleEmitter>();
			Prefab(eentje, null);
			string[] knopnamen = { "links", "hint", "rechts", "reload" };
			// The buttons sit at local x -1.3, 0, 1.3 and 2.6, right of home at -2.6, each stored
			// twice, e.g. as "links" and "knoplinks".
			for (int i = 0; i < 4; i++) velden["knop" + knopnamen[i]] = Maak(knopnamen[i], knoppen, -1.3f + 1.3f * i, 0, 1.1f, 1.1f, "knoppen");
			velden["knophome"] = velden["home"];
			Tekst("aantalhintslabel", knoppen, 0.3f, 0.3f);
			Maak("lampje", knoppen, 0, 0.3f, 0.3f, 0.3f, null);
			Tekst("puzzelnummerlabel", null, 0, 4);
			Maak("vingertutorial", null, 0, 0, 1, 1, null);
			// The sign's one button "Plaat" is then stretched to 6 by 4; "plaat" below is a
			// separate object with no collider, as the keys are case-sensitive.
			GameObject record = Bord("bordjerecord", "Plaat");
			velden["Plaat"].transform.localScale = new Vector3(6, 4, 1);
			velden["Plaat"].transform.localPosition = new Vector3(0, 0, 1);
			Maak("plaat", record, 0, 0, 6, 4, null);
			for (int i = 1; i <= 3; i++) Maak("ster" + i, record, i - 2, 1.2f, 0.8f, 0.8f, null);
			Tekst("eindbovenlabel", record, 0, 0.3f);
			Tekst("eindonderlabel", record, 0, -0.5f);
			Bord("ratingbordje", "noknop", "laterknop", "rateknop");
			Bord("bordjehints", "knophints5", "knophints20", "knophints40", "knophintsfacebook", "close");
		}
		// Named after the scene; it is in the scene list, so the next Frame sends the script
		// Start.
		GameObject houder = new GameObject(naam);
		houder.AddComponent<AudioSource>();
		script = (MonoBehaviour)Activator.CreateInstance(type);
		script.gameObject = houder;
		// Added directly, because AddComponent needs a type known at compile time.
		houder.components.Add(script);
		foreach (FieldInfo f in type.GetFields())
		{
			if (!velden.ContainsKey(f.Name)) continue;
			// A GameObject field gets the object; any other field gets that object's first
			// component of the field's type, or null. Public fields with no object of their name
			// keep their value.
			f.SetValue(script, f.FieldType == typeof(GameObject) ? velden[f.Name] : (object)velden[f.Name].GetComponent(f.FieldType));
		}
		return true;
	}

	// an object with a sprite; with a layer it has a collider too
	static GameObject Maak(string naam, GameObject ouder, float x, float y, float breed, float hoog, string laag)
	{
		GameObject g = new GameObject(naam);
		g.AddComponent<tk2dSprite>();
		g.AddComponent<Renderer>();
		if (laag != null)
		{
			g.AddComponent<Collider>();
			g.layer = LayerMask.NameToLayer(laag);
		}
		g.transform.localScale = new Vector3(breed, hoog, 1);
		// The parent is set before the local position because setting the parent keeps the world
		// position; this way x and y end up relative to the parent.
		if (ouder != null) g.transform.parent = ouder.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		velden[naam] = g;
		return g;
	}

	static GameObject Tekst(string naam, GameObject ouder, float x, float y)
	{
		GameObject g = Maak(naam, ouder, x, y, 1, 1, null);
		g.AddComponent<tk2dTextMesh>();
		return g;
	}

	// a hidden sign in front of the camera, with its buttons in a row
	static GameObject Bord(string naam, params string[] knopnamen)
	{
		GameObject bord = Maak(naam, Camera.main.gameObject, 0, 0, 1, 1, null);
		// World z is then -2, nearer the camera than the board at 0, so Raycast, which takes the
		// nearest hit, picks the sign's buttons over what lies behind.
		bord.transform.localPosition = new Vector3(0, 0, 8);
		for (int i = 0; i < knopnamen.Length; i++) Maak(knopnamen[i], bord, -2.4f + 1.2f * i, -1, 1, 0.8f, "knoppen");
		// Hiding the sign hides its buttons too, since activeInHierarchy checks each parent.
		bord.SetActive(false);
		return bord;
	}

	// a prefab is not in the scene, its copies are
	static GameObject Prefab(GameObject g, string label)
	{
		// The label is added before Destroy so the copies have it; velden still holds the object
		// for the script's fields.
		if (label != null) Tekst(label, g, 0, 0);
		UnityEngine.Object.Destroy(g);
		return g;
	}

	public static void Frame()
	{
		// Start goes out in rounds until a round starts nothing, so objects made or activated in
		// Start also start in this frame, before any Update.
		bool nieuw = true;
		while (nieuw)
		{
			nieuw = false;
			foreach (GameObject g in GameObject.alle.ToArray())
			{
				if (!g.activeInHierarchy || gestart.Contains(g)) continue;
				gestart.Add(g);
				g.SendMessage("Start");
				nieuw = true;
			}
		}
		// Objects added during this loop are not in the snapshot and wait for the next frame's
		// Start.
		foreach (GameObject g in GameObject.alle.ToArray())
		{
			if (!g.activeInHierarchy || !gestart.Contains(g)) continue;
			g.SendMessage("Update");
			foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour) ((MonoBehaviour)c).RunCoroutines();
		}
		// Time moves on after the updates, so the first frame sees time 0.
		Time.time += Time.deltaTime;
		Time.timeSinceLevelLoad += Time.deltaTime;
		// Press, release and escape last one frame; the held flag stays until Muis sets it.
		Input.knopOmlaag = false;
		Input.knopOmhoog = false;
		Input.escape = false;
		string naam = Application.teLaden;
		Application.teLaden = null;
		// A LoadLevel call made during this frame is carried out here, and the new scene's first
		// frame runs at once.
		if (naam != null && LaadScene(naam)) Frame();
	}

	static void Muis(float[] g, int i, bool omlaag, bool omhoog)
	{
		Input.mousePosition = new Vector3(g[i], g[i + 1], 0);
		Input.knopOmlaag = omlaag;
		Input.knopOmhoog = omhoog;
		// Held in every frame but the one of the release.
		Input.knopIngedrukt = !omhoog;
		Frame();
	}

	public static void Opdracht(string regel)
	{
		string[] d = regel.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (d.Length == 0) return;
		float[] g = new float[d.Length - 1];
		// A word that does not parse gives 0.
		for (int i = 1; i < d.Length; i++) float.TryParse(d[i], NumberStyles.Float, CultureInfo.InvariantCulture, out g[i - 1]);
		if (d[0] == "tap" && g.Length == 2)
		{
			Muis(g, 0, true, false);
			Muis(g, 0, false, true);
		}
		else if (d[0] == "drag" && g.Length >= 4 && g.Length % 2 == 0)
		{
			// E.g. "drag 10 20 30 40 50 60" gives a press at (10,20), moves to (30,40) and
			// (50,60), and a release at (50,60): four frames.
			Muis(g, 0, true, false);
			for (int i = 2; i < g.Length; i += 2) Muis(g, i, false, false);
			Muis(g, g.Length - 2, false, true);
		}
		else if (d[0] == "escape")
		{
			Input.escape = true;
			Frame();
		}
		else if (d[0] == "wait" && g.Length == 1)
		{
			for (int i = 0; i < g[0] * 30; i++) Frame();
		}
		else if (d[0] == "look") Console.Write(Kijk());
		else if (d[0] == "fsm" && d.Length > 1 && Application.loadedLevelName == "Tutorial" && Array.IndexOf(fsmacties, d[1]) >= 0)
		{
			// g[0] is the action name read as a number, so the vector is g[1] to g[3]; with fewer
			// than five words the method gets null.
			script.gameObject.SendMessage(d[1], d.Length >= 5 ? new Vector3(g[1], g[2], g[3]) : (object)null);
		}
		else Console.WriteLine("commands: tap X Y | drag X1 Y1 X2 Y2 ... | escape | wait S | look | fsm " + string.Join("|", fsmacties) + " [X Y Z] (Tutorial only)");
	}

	// screen pixels, origin at the bottom left
	public static Vector2 Scherm(Vector3 p)
	{
		Vector3 c = Camera.main.transform.position;
		float hoogte = Camera.main.orthographicSize * 2;
		float breedte = hoogte * Screen.width / Screen.height;
		// E.g. at 640 by 960 with orthographicSize 5 the view is 10 units high and about 6.67
		// wide, so (0, -4) with the camera at (0, 0) maps to (320, 96).
		return new Vector2(Mathf.Round((p.x - c.x) / breedte * Screen.width + Screen.width / 2), Mathf.Round((p.y - c.y) / hoogte * Screen.height + Screen.height / 2));
	}

	// what can be tapped on the screen, and the board
	public static string Kijk()
	{
		StringBuilder uit = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach (GameObject g in GameObject.alle)
		{
			if (!g.activeInHierarchy || g.collider == null || !g.collider.enabled || g.layer == LayerMask.NameToLayer("blokjes")) continue;
			Vector2 s = Scherm(g.transform.position);
			if (s.x < 0 || s.y < 0 || s.x > Screen.width || s.y > Screen.height) continue;
			Transform label = g.transform.Find("label") ?? g.transform.Find("Label");
			string tekst = label != null && label.gameObject.activeInHierarchy ? " \"" + label.GetComponent<tk2dTextMesh>().text + "\"" : "";
			// TrimEnd drops the space when the sprite has no name.
			uit.Append(g.name + (" " + g.GetComponent<tk2dSprite>().spritenaam).TrimEnd() + tekst + " " + s.x + " " + s.y + "\n");
		}
		// A board left from an earlier scene is not printed, because its first block is no longer
		// in the scene list.
		if (Globals.blokjesmap.Count > 0 && GameObject.alle.Contains(Globals.blokjesmap[0]))
		{
			Vector2 hoek = Scherm(Globals.blokjesmap[0].transform.position);
			// Pitch scales blokjew at 10 units per screen height, e.g. 0.8 gives 76.8, printed as
			// 77.
			uit.Append("board " + Globals.mapbreedte + "x" + Globals.mapbreedte + ", top left cell " + hoek.x + " " + hoek.y + ", pitch " + Mathf.Round(Globals.blokjew * Screen.height / 10) + "\n");
			// A line break after every mapbreedte numbers, so a width of 5 prints rows of five.
			for (int i = 0; i < Globals.scriptsmap.Count; i++) uit.Append(Globals.scriptsmap[i].nummer + (i % Globals.mapbreedte == Globals.mapbreedte - 1 ? "\n" : " "));
		}
		return uit.ToString();
	}
}
