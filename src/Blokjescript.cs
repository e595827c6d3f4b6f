/// <summary>
/// Represents one block on a square grid whose side is Globals.mapbreedte. Start converts the
/// block's world position to grid coordinates and records its base scale. Animeer schedules a
/// one-shot particle emission, which Update fires once Time.time passes the stored time. Vergroot
/// lowers z by one and starts a pulse that grows to 1.3 times base scale and shrinks back, after
/// which Update restores scale and z. GetNummer and SetSprite reach cells in the shared Globals
/// maps and ignore coordinates off the grid.
/// </summary>
[System.Serializable]
public class Blokjescript : UnityEngine.MonoBehaviour
{

	public UnityEngine.GameObject particle;

	public int xstart;

	public int ystart;

	public bool startblokje;

	public int nummer;
	public int id;

	public string naam;

	private bool animeer = false;

	private float afteller = 0.0F;

	private bool startemit = false;

	private float animatiegrootte = 0.0F;

	private float s = 1.5f;

	private bool vergroot;

	private UnityEngine.Vector3 scale;

	public virtual void Start()
	{
		xstart = (int) (UnityEngine.Mathf.Round((this.transform.position.x / Globals.blokjew) + Globals.mapbreedte / 2f - Globals.blokjew / 2));
		// World y is negated so that grid rows count up as the block sits lower in the world.
		ystart = (int) (UnityEngine.Mathf.Round((-this.transform.position.y / Globals.blokjew) + Globals.mapbreedte / 2f - Globals.blokjew / 2));
		UnityEngine.Debug.Log(ystart);
		scale = this.transform.localScale;
	}

	public virtual void Update()
	{
		if (animeer)
		{
			if (UnityEngine.Time.time > afteller)
			{
				if (startemit)
				{
					// Emission is skipped if Animeer was never called, because startemit is still
					// false.
					particle.particleEmitter.Emit((int) animatiegrootte);
					startemit = false;
					animeer = false;
				}
			}
		}

		if (vergroot)
		{
			float scalex = this.transform.localScale.x + UnityEngine.Time.deltaTime * s;
			var schaalx = this.transform.localScale;
			schaalx.x = scalex;
			this.transform.localScale = schaalx;
			float scaley = this.transform.localScale.y + UnityEngine.Time.deltaTime * s;
			var schaaly = this.transform.localScale;
			schaaly.y = scaley;
			this.transform.localScale = schaaly;
			// After the sign flip at 1.3 times base, s is negative and the block shrinks until it
			// reaches base. s is then made positive again so the next Vergroot grows the block.
			if (this.transform.localScale.x <= scale.x)
			{
				s = -s;
				this.transform.localScale = scale;
				float zpos = this.transform.position.z + 1;
				var positie = this.transform.position;
				positie.z = zpos;
				this.transform.position = positie;
				vergroot = false;
			}

			if (this.transform.localScale.x > scale.x * 1.3f)
			{
				s = -s;
			}
		}
	}

	public virtual void Init()
	{
		animeer = false;
		startemit = false;

	}

	public virtual void SetSchaduwen()
	{

	}

	public virtual void SetBlokjeLeeg()
	{
		int x_map = UnityEngine.Mathf.RoundToInt((this.transform.position.x / Globals.blokjew) + Globals.mapbreedte / 2f - Globals.blokjew / 2);
		int y_map = UnityEngine.Mathf.RoundToInt((-this.transform.position.y / Globals.blokjew) + Globals.mapbreedte / 2f - Globals.blokjew / 2);

		// Uses the same row-major index as GetNummer, without bounds checks. Alpha 0 hides the
		// sprite.
		Globals.spritesmap[(y_map * Globals.mapbreedte) + x_map].color = new UnityEngine.Color(1, 1, 1, 0);
	}

	public virtual void SetSchaduw(int x_map, int y_map)
	{

	}

	public virtual int GetNummer(int x_map, int y_map)
	{
		int result;
		if ((x_map >= 0) && (y_map >= 0) && (x_map < Globals.mapbreedte) && (y_map < Globals.mapbreedte))
		{
			result = Globals.scriptsmap[(y_map * Globals.mapbreedte) + x_map].nummer;
		}
		else
		{
			// -1 marks a cell outside the grid.
			result = -1;
		}

		return result;
	}

	public virtual void SetSprite(int x_map, int y_map, string naam)
	{
		if ((x_map >= 0) && (y_map >= 0) && (x_map < Globals.mapbreedte) && (y_map < Globals.mapbreedte))
		{
			Globals.spritesmap[(y_map * Globals.mapbreedte) + x_map].SetSprite(naam);
		}
	}

	public virtual void Animeer(float t, float g)
	{
		// afteller holds an absolute time, not a remaining countdown.
		afteller = UnityEngine.Time.time + t;
		animatiegrootte = g;
		animeer = true;
		startemit = true;
	}

	public virtual void Vergroot()
	{
		vergroot = true;
		this.transform.localScale = scale;
		// Lowers z by one; Update adds it back when the pulse ends.
		float zpos = this.transform.position.z - 1;
		var positie = this.transform.position;
		positie.z = zpos;
		this.transform.position = positie;
	}

	public virtual void Main()
	{

	}

}
