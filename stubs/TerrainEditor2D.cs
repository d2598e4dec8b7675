// Stand-in for TerrainEditor2D, a 2D terrain editor asset: it makes the heights of the terrain and hands them to
// its EdgeCollider2D. Height, TextureSize and the materials are kept for a renderer, which this stand-in does not have.
using System;
using System.Linq;
using UnityEngine;

public class TerrainEditor2D : MonoBehaviour
{
	public	int			Width;
	public	float		Height;
	public	float		RndHeight;
	public	float		RndAmplitude;
	public	int			RndHillsCount;
	public	float		TextureSize;
	public	Material	MainMaterial;
	public	Material	CapMaterial;
	public	float		CapTextureTiling;
	public	bool		FixSides;
	public	float		LeftFixedPoint;
	public	float		RightFixedPoint;
	private	float[]		heights;
	static	System.Random	random = new System.Random();

	// RndHillsCount hills side by side, each of a random height up to RndAmplitude above or below RndHeight
	public void RandomizeTerrain()
	{
		float[] hills = new float[RndHillsCount + 1];
		for (int i = 0; i < hills.Length; i++)
		{
			hills[i] = (float)(random.NextDouble() * 2 - 1) * RndAmplitude;
		}
		float length = (float)Width / RndHillsCount;
		heights = new float[Width + 1];
		for (int i = 0; i <= Width; i++)
		{
			heights[i] = RndHeight + hills[(int)(i / length)] * (float)Math.Abs(Math.Sin(Math.PI * i / length));
		}
		if (FixSides)
		{
			heights[0] = LeftFixedPoint;
			heights[Width] = RightFixedPoint;
		}
	}
	public void CreateTerrain()
	{
		if (heights == null)
		{
			heights = Enumerable.Repeat(RndHeight, Width + 1).ToArray();
		}
	}
	public void UpdateCollider()
	{
		GetComponent<EdgeCollider2D>().points = heights.Select((height, i) => new Vector2(i, height)).ToArray();
	}
}
