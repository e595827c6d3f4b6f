/*
 * Keeps the game's shared state in static fields: the board's blocks, sprites and scripts row by
 * row, seventeen path lists of which spriteslist and scriptslist name the current one, pack and
 * puzzle counters, and the current pack's records. Records go through PlayerPrefsX under a key
 * built from the pack's place in the pack list, and GetGetal reads the numbers of a puzzle string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Globals
{
	public static float blokjew;
	public static int mapbreedte;
	public static int uimapbreedte;

	//de blokjes van het bord, rij na rij
	public static List<GameObject> blokjesmap = new List<GameObject>();
	public static List<GameObject> achtergrondblokjesmap = new List<GameObject>();
	public static List<tk2dSprite> spritesmap = new List<tk2dSprite>();
	public static List<Blokjescript> scriptsmap = new List<Blokjescript>();

	//het pad van een kleur, startblokje eerst
	public static List<tk2dSprite> spriteslist;
	public static List<Blokjescript> scriptslist;
	/// <summary>
	/// Indexes 0 to 16; SetArrays only repoints, and ClearArrays empties every list in place, so
	/// references held elsewhere stay valid.
	/// </summary>
	private static List<tk2dSprite>[] spriteslijsten = new List<tk2dSprite>[17];
	private static List<Blokjescript>[] scriptslijsten = new List<Blokjescript>[17];

	public static int puzzelnummer;
	public static int aantalpuzzels;
	public static int aantallevels;
	public static int aantalschermen;
	public static int scherm;
	public static int level;
	public static int opstartaantal;
	public static int aantalpuzzelsgespeeld;
	public static bool puzzelopgelost;
	public static bool lockedpack;
	public static string pack;
	public static string mode;
	public static string[] levelstring = new string[5];
	public static int[] records;

	//de packs zoals scene2b ze telt
	private static string[] packs = {"eigenpack1", "eigenpack7x7", "eigenpack8x8", "eigenpack9x9", "eigenpack2", "eigenpack3", "eigenpack10x10", "eigenpack11x11", "eigenpack12x12", "eigenpackextreme", "eigenpackkids", "eigenpackjumbo", "eigenpackjumbo2"};

	/// <summary>
	/// The lists exist before SetArrays(0), so the current path lists are never null.
	/// </summary>
	static Globals()
	{
		for (int i = 0; i < spriteslijsten.Length; i++)
		{
			spriteslijsten[i] = new List<tk2dSprite>();
			scriptslijsten[i] = new List<Blokjescript>();
		}
		SetArrays(0);
	}

	public static void SetArrays(int nummer)
	{
		spriteslist = spriteslijsten[nummer];
		scriptslist = scriptslijsten[nummer];
	}

	public static void ClearArrays()
	{
		for (int i = 0; i < spriteslijsten.Length; i++)
		{
			spriteslijsten[i].Clear();
			scriptslijsten[i].Clear();
		}
	}

	public static void LoadRecords()
	{
		// E.g. "eigenpack7x7" gives "records2"; a pack not in the list gives "records0".
		records = PlayerPrefsX.GetIntArray("records" + (Array.IndexOf(packs, pack) + 1), 0, 1000);
	}

	public static void SaveRecords()
	{
		// Needs LoadRecords first.
		records[puzzelnummer] = 1;
		PlayerPrefsX.SetIntArray("records" + (Array.IndexOf(packs, pack) + 1), records);
	}

	//leest een getal van de puzzelstring vanaf index, met een eventueel minteken; zonder cijfer een teken verder en -2
	public static int GetGetal(string puzzelstring, ref int index)
	{
		// E.g. "-12,3" from 0 returns -12, index 3; "x" or "-x" returns -2, index 1. The first
		// character is read unchecked, so index must be inside the string.
		int begin = index;
		if (puzzelstring[index] == '-') index++;
		while (index < puzzelstring.Length && char.IsDigit(puzzelstring[index])) index++;
		if (index == begin || puzzelstring[index - 1] == '-')
		{
			index = begin + 1;
			return -2;
		}
		return int.Parse(puzzelstring.Substring(begin, index - begin));
	}
}
