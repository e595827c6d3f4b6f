using System.Collections.Generic;
using UnityEngine;
using Xunit;

// the rules that play rests on
public class Rules
{
	[Fact]
	public void ReadingAPackLine()
	{
		string regel = "12;143,-1,7\r\n";
		int index = 0;
		int[] getallen = { 12, -2, 143, -2, -1, -2, 7, -2 };
		int[] indexen = { 2, 3, 6, 7, 9, 10, 11, 12 };
		for (int i = 0; i < getallen.Length; i++)
		{
			Assert.Equal(getallen[i], Globals.GetGetal(regel, ref index));
			Assert.Equal(indexen[i], index);
		}
	}

	// a puzzle of each screen of each shipped pack opens with its end points, and the hint lays its first pipe
	[Fact]
	public void EveryShippedPackOpens()
	{
		Spel s = new Spel(true);
		PlayerPrefs.SetInt("aantalhints", 1000);
		string[] packs = { "eigenpack1", "eigenpack2", "eigenpack3", "eigenpack7x7", "eigenpack8x8", "eigenpack9x9", "eigenpack10x10", "eigenpack11x11", "eigenpackextreme", "eigenpackkids" };
		int[] aantallen = { 180, 180, 180, 144, 144, 144, 144, 144, 108, 144 };
		for (int p = 0; p < packs.Length; p++)
		{
			for (int i = 0; i < aantallen[p]; i += i + 18 < aantallen[p] ? 18 : 17)
			{
				Globals.pack = packs[p];
				Globals.puzzelnummer = i;
				Speler.LaadScene("PuzzelScene2");
				Speler.Frame();
				List<int[]> pijpen = Spel.Pijpen();
				int[] verwacht = new int[s.Bord().Length];
				for (int k = 0; k < pijpen.Count; k++)
				{
					verwacht[pijpen[k][0]] = k + 1;
					verwacht[pijpen[k][pijpen[k].Length - 1]] = k + 1;
				}
				Assert.Equal(verwacht, s.Bord());
				s.Tik("hint");
				foreach (int cel in pijpen[0]) verwacht[cel] = 1;
				Assert.Equal(verwacht, s.Bord());
			}
		}
	}

	[Fact]
	public void OneColoursPipePerSetArrays()
	{
		Spel s = new Spel(true);
		s.Open("pack1", 2);
		s.Trek(18, 19, 24);
		s.Trek(23, 22, 17);
		Globals.SetArrays(1);
		Assert.Equal(new[] { 18, 19, 24 }, Globals.scriptslist.ConvertAll(b => Globals.scriptsmap.IndexOf(b)));
		Globals.SetArrays(2);
		Assert.Equal(new[] { 23, 22, 17 }, Globals.scriptslist.ConvertAll(b => Globals.scriptsmap.IndexOf(b)));
		s.Tik("reload");
		Globals.SetArrays(1);
		Assert.Empty(Globals.scriptslist);
	}

	[Fact]
	public void RecordsKeptPerPackAndLockedTiles()
	{
		Spel s = new Spel(true);
		s.Tik("pack2");
		s.Doe("wait 2");
		Dictionary<string, GameObject> tegels = s.Tegels();
		Assert.Equal("icoontje0", tegels["1"].GetComponent<tk2dSprite>().spritenaam);
		Assert.Equal("icoontjelock", tegels["2"].GetComponent<tk2dSprite>().spritenaam);
		s.Tik(tegels["2"]);
		Assert.Equal("Scene3b2", s.Scene);
		PlayerPrefs.SetInt("Tutorial", 1);
		s.Tik(tegels["1"]);
		Assert.False(GameObject.Find("rechts").collider.enabled);
		s.Los();
		s.Doe("escape");
		tegels = s.Tegels();
		Assert.Equal("icoontje3", tegels["1"].GetComponent<tk2dSprite>().spritenaam);
		Assert.Equal("icoontje0", tegels["2"].GetComponent<tk2dSprite>().spritenaam);
		Assert.Equal("icoontjelock", tegels["3"].GetComponent<tk2dSprite>().spritenaam);
		s.Doe("escape");
		Assert.Equal("7X7 MANIAC!      1/144", s.Tekst("pack2"));
		Assert.Equal("5X5 TO 9X9       0/180", s.Tekst("pack1"));
	}
}
