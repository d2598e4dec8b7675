/*
 * On Start, sets the TerrainEditor2D on this object to a 50 by 50 field with random height 25,
 * shifts it so its left edge sits at x = -25, then randomizes it, builds it and rebuilds its
 * collider. The 2D collider is enabled only after that. The collision handlers have no effect.
 */
using UnityEngine;

public class MyTerrainScript : MonoBehaviour
{
	public	GameObject		dicorate;
	int						dicorateRange = 0;
	public Sprite[]			frames;

	//**************************************************************************************************************
	//**************************************************************************************************************
	void Start ()
	{
		TerrainEditor2D td = GetComponent<TerrainEditor2D>();

		td.Width = 50;
		td.Height = 50;
		td.RndHeight	= 25; 
		// Example: Height 50 and RndHeight 25 give y = -50 + 25 = -25, placing the object at (-25,
		// -25, 0).
		transform.position = new Vector3(-25,-td.Height + td.RndHeight,0);
		td.RandomizeTerrain();
		td.CreateTerrain();
		td.UpdateCollider();
		
		// Enabled only after UpdateCollider has rebuilt the shape for the new terrain.
		collider2D.enabled = true;
	}	
	//**************************************************************************************************************
	//**************************************************************************************************************
	void Update ()
	{
	}
	//**************************************************************************************************************
	//**************************************************************************************************************
	void OnCollisionStay2D( Collision2D coll )
	{
		// Returns for Player contacts; no other case does anything either.
		if (coll.gameObject.tag == "Player")
		{
			return;
		}
	}
	void OnCollisionExit2D( Collision2D coll )
	{
	}
}
