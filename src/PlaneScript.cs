/*
 * Plane hazard. Any collision with an object not named "UICamera" deals 15 damage to player1's
 * PlayerScript while finishScript.finish is false. createRockets spawns four rockets 0.3 s apart,
 * each 3 units ahead in the facing direction and moving at 20 units per second.
 */
using UnityEngine;

public class PlaneScript : MonoBehaviour {

	public GameObject rocket;

	void Start () {
	
	}

	void OnCollisionEnter2D(Collision2D coll)
	{ 
		if (coll.gameObject.name != "UICamera")
		{
			if (finishScript.finish == false)
			{
				GameObject.Find ("player1").GetComponent<PlayerScript>().dmg(15);
			}
		}
	}
	public void createRockets()
	{
		for (int i = 0 ; i < 4 ; i++)
		{
			// The delays are 0.3, 0.6, 0.9 and 1.2 s.
			Invoke("createRocket", 0.3f * (i+1));
		}
	}
	private void createRocket()
	{
		Vector3 pos = transform.position;
		// scaleX carries the facing; with -1, the rocket spawns 3 units to the left, is mirrored,
		// and flies at -20.
		pos.x += 3 * GetComponent<MSprite>().scaleX;
		GameObject bullet = Instantiate(rocket, pos, new Quaternion(0,0,0,0)) as GameObject;
		bullet.GetComponent<MSprite>().scaleX = GetComponent<MSprite>().scaleX;
		bullet.rigidbody2D.velocity = new Vector2(20 * GetComponent<MSprite>().scaleX,0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
