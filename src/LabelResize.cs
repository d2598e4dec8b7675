/*
 * Keeps a label to the right of its parent, offset by 0.15 per character plus 0.6, and moves it
 * only when the text length changes; for example, 10 characters give 0.15 * 10 + 0.6 = 2.1 units.
 */
using UnityEngine;

public class LabelResize : MonoBehaviour {
	int size = 0;
	// Use this for initialization
	void Start () 
	{
		if (size != GetComponent<MLabel>().text.Length)
		{
			size = GetComponent<MLabel>().text.Length;
			Vector3 pos = transform.position;
			pos.x = 0.15f*size + transform.parent.position.x+0.6f;
			transform.position = pos;			
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// pos is computed every frame, but it is written back only inside the length-change
		// branch.
		Vector3 pos = transform.position;
		pos.x = 0.15f*size + transform.parent.position.x+0.6f;
		if (size != GetComponent<MLabel>().text.Length)
		{
			size = GetComponent<MLabel>().text.Length;
			pos.x = 0.15f*size + transform.parent.position.x+0.6f;
			transform.position = pos;			
		}
	}
}
