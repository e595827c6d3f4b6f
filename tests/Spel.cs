using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// plays the game through the player's own scene building and commands, as a person would
public class Spel
{
	public StringWriter uit = new StringWriter();

	public Spel(bool lego = false)
	{
		Console.SetOut(uit);
		SmartIAP.Instance().betaald = false;
		Speler.Begin(lego);
		Doe("wait 2");
	}

	public void Doe(string regel)
	{
		Speler.Opdracht(regel);
	}

	public string Scene { get { return Application.loadedLevelName; } }

	public void Tik(GameObject g)
	{
		Vector2 p = Speler.Scherm(g.transform.position);
		Doe("tap " + p.x + " " + p.y);
	}

	public void Tik(string naam)
	{
		Tik(GameObject.Find(naam));
	}

	public string Tekst(string naam)
	{
		GameObject g = GameObject.Find(naam);
		Transform label = g.transform.Find("label");
		return (label == null ? g : label.gameObject).GetComponent<tk2dTextMesh>().text;
	}

	// the tiles on the screen, by their number
	public Dictionary<string, GameObject> Tegels()
	{
		Dictionary<string, GameObject> tegels = new Dictionary<string, GameObject>();
		foreach (GameObject g in GameObject.alle)
		{
			Vector2 p = Speler.Scherm(g.transform.position);
			if (g.name == "tegeltje(Clone)" && p.x > 0 && p.x < 640) tegels[g.transform.Find("Label").GetComponent<tk2dTextMesh>().text] = g;
		}
		return tegels;
	}

	// a pack, then a puzzle of its first screen, past the tutorial
	public void Open(string pack, int tegel)
	{
		PlayerPrefs.SetInt("Tutorial", 1);
		Tik(pack);
		Doe("wait 2");
		Tik(Tegels()[tegel.ToString()]);
		Doe("wait 1");
	}

	public int[] Bord()
	{
		int[] bord = new int[Globals.scriptsmap.Count];
		for (int i = 0; i < bord.Length; i++) bord[i] = Globals.scriptsmap[i].nummer;
		return bord;
	}

	public void Trek(params int[] cellen)
	{
		string regel = "drag";
		foreach (int c in cellen)
		{
			Vector2 p = Speler.Scherm(Globals.blokjesmap[c].transform.position);
			regel += " " + p.x + " " + p.y;
		}
		Doe(regel);
	}

	// the pipes of the current puzzle, from its line in the pack
	public static List<int[]> Pijpen()
	{
		string regel = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", Globals.pack + ".txt"))[Globals.puzzelnummer];
		List<int[]> pijpen = new List<int[]>();
		List<int> pijp = new List<int>();
		string[] getallen = regel.Split(';')[1].Split(',');
		getallen[getallen.Length - 1] = "-1";
		foreach (string getal in getallen)
		{
			if (getal != "-1") pijp.Add(int.Parse(getal));
			else
			{
				pijpen.Add(pijp.ToArray());
				pijp.Clear();
			}
		}
		return pijpen;
	}

	public void Los()
	{
		foreach (int[] pijp in Pijpen()) Trek(pijp);
	}
}
