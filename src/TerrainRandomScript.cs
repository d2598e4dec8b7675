/*
 * Builds a random terrain whose size grows with the current level and whose materials cycle
 * through four MadTransporter resources. Both sides are fixed, with the left point at 25. The
 * terrain is then placed at (10, -25) using startTerrain's z, its collider is rebuilt, and
 * finishTerrain is moved to the right edge. The collision handlers have no effect.
 */
using UnityEngine;

public class TerrainRandomScript : MonoBehaviour
{
	public	GameObject		dicorate;
	int						dicorateRange = 0;
	public Sprite[]			frames;
	public	GameObject finish;
	public	GameObject enemy;
	public	GameObject bonus;
	public	GameObject house;
	public	GameObject trap;
	public	GameObject finishTerrain;

	//**************************************************************************************************************
	void Start ()
	{
		TerrainEditor2D td = GetComponent<TerrainEditor2D>();
		// Example: level 2 gives Width 400, RndHillsCount 40, TextureSize 200 and CapTextureTiling
		// 400.
		td.Width = 200 + MApplication.instance.currentLevel * 100;
		td.Height = 50;
		td.RndAmplitude = 3.5f;
		td.RndHeight	= 25; 
		td.RndHillsCount = 20 + MApplication.instance.currentLevel * 10;
		td.TextureSize = td.Width / 2 ;
		// The index is level % 4 + 1, so 1 to 4; the cap uses the next level's index, so level 3
		// uses Material4 for the main surface and Material1 for the cap.
		td.MainMaterial = (Material)Resources.Load("MadTransporter/Material" + (MApplication.instance.currentLevel % 4 + 1).ToString() , typeof(Material));
		td.CapMaterial = (Material)Resources.Load("MadTransporter/Material" + ((MApplication.instance.currentLevel + 1) % 4 + 1).ToString() , typeof(Material));
		td.FixSides = true;
		td.LeftFixedPoint = 25;
		
		td.CapTextureTiling = td.Width;
		
		
		td.CreateTerrain();
		td.RandomizeTerrain();

		// Needs an object named "startTerrain"; only its z is used.
		Vector3 pos = GameObject.Find("startTerrain").transform.position;

		transform.position = new Vector3(10,-25,pos.z);

		dicorateRange = 20;
		td.UpdateCollider();
		// The right edge is at x = 10 + Width, for example 410 at level 2.
		finishTerrain.transform.position = new Vector3(transform.position.x + td.Width
		                                               ,td.RightFixedPoint - td.Height,
		                                               transform.position.z);
	}
		//**************************************************************************************************************
	void Update ()
	{
	}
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
