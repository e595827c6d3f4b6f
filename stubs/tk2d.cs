// Stand-in for 2D Toolkit (tk2d), the engine plug-in that draws sprites and text (not rebuilt): a sprite
// keeps its colour and sprite, one id a sprite name; a text mesh prints what it commits.
using System.Collections.Generic;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	static List<string> spritenamen = new List<string>();

	public Color color = new Color(1, 1, 1, 1);
	public int spriteId = -1;

	public string spritenaam { get { return spriteId < 0 ? "" : spritenamen[spriteId]; } }

	public void SetSprite(string name)
	{
		if (!spritenamen.Contains(name)) spritenamen.Add(name);
		spriteId = spritenamen.IndexOf(name);
	}

	public void SetSprite(int newSpriteId)
	{
		spriteId = newSpriteId;
	}

	// a unit sprite
	public Bounds GetBounds()
	{
		return new Bounds(Vector3.zero, new Vector3(1, 1, 0));
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";

	public void Commit()
	{
		Transform ouder = transform.parent;
		Debug.Log((ouder == null ? "" : ouder.gameObject.name + "/") + gameObject.name + ": " + text);
	}
}
