/*
 * Wraps a particle effect. Start moves this renderer and each direct child's renderer into the
 * "popup" layer with order 6. play starts the particle system on this object and on every direct
 * child that has one. Grandchildren are touched by neither.
 */
using UnityEngine;

public class MyCfxScrip : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Unlike the child renderers, this object's own renderer is not null-checked, so it must
		// exist.
		renderer.sortingLayerID = 6;
		renderer.sortingOrder = 6;
		renderer.sortingLayerName = "popup";
		for (int i = 0 ; i < transform.GetChildCount() ; i++)
		{
			if (transform.GetChild(i).renderer != null)
			{
				transform.GetChild(i).renderer.sortingLayerID   = 6;
				transform.GetChild(i).renderer.sortingOrder     = 6;
				transform.GetChild(i).renderer.sortingLayerName = "popup";
			}
		}
	}
	public void play()
	{
		if (GetComponent<ParticleSystem>() != null)
		{
			
			GetComponent<ParticleSystem>().Play();
		}
		for (int i = 0 ; i < transform.GetChildCount() ; i++)
		{
			if (transform.GetChild(i).GetComponent<ParticleSystem>() != null)
			{
				transform.GetChild(i).GetComponent<ParticleSystem>().Play();
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
