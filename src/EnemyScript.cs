/*
 * Runs a computer-controlled fighter that, on each unpaused frame, turns to face the player. While
 * no Player-tagged collider is inside its trigger, it walks toward the player. Otherwise it
 * randomly picks a strike or a kick. Attacks are staged with Invoke: the animator "state" changes
 * at once, the hit is tested 0.25 s later, and the state returns to 0 after 0.5 s. Incoming damage
 * is scaled down by the current level and ignored for 0.5 s after each hit. Reaching zero hp plays
 * state 7, reports a win to Game and sets the shared PlayerScript.flagDie.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {
	private float speed;
	public MSlider hpSlider;
	public float hp = 100;
	/// <summary>
	/// Set for 0.5 s after each accepted hit so that further hits inside that window are ignored.
	/// </summary>
	private bool flagTakeDmg = false;
	public GameObject activeObj;
	public GameObject[] conteiners; 
	public GameObject robot;
	public GameObject player;
	/// <summary>
	/// True from strike or kick until returnToSimpleState, so melee cannot start a second attack
	/// while one is running.
	/// </summary>
	private bool flagAttack = false;
	/// <summary>
	/// True while a Player-tagged collider is inside this object's trigger; Update uses it to
	/// choose melee over range.
	/// </summary>
	private bool acceptAttackFlag = false;

	public GameObject hitAnim;


	void Start ()
	{  
		// The jump code acts on conteiners[1], so the array needs at least two entries.
		activeObj = conteiners[1];
	}

	private void strike()
	{
		robot.GetComponent<Animator>().SetInteger("state",4);
		Invoke("playerDmg",0.25f );
		Invoke("returnToSimpleState",0.5f );
		flagAttack = true;
	}
	private void playerDmg()
	{
		// Distance is measured when the hit lands, not when the attack starts, so a player who
		// moves beyond 4.5 units during the wind-up takes no damage.
		if (Vector2.Distance(robot.transform.position,player.transform.position) < 4.5f)
		{
			player.transform.parent.GetComponent<PlayerScript>().dmg( 5);
		}
	}

	private void kick()
	{
		robot.GetComponent<Animator>().SetInteger("state",5);
		Invoke("returnToSimpleState",0.5f );
		Invoke("playerDmg",0.25f );
		flagAttack = true;
	}
	
	private void returnToSimpleState()
	{
		robot.GetComponent<Animator>().SetInteger("state",0);
		flagAttack = false;
	}
	
	public  void move(Vector3 direction)
	{
		// Movement only happens in idle (0) or walking (1), so attacks (4, 5) and death (7) are
		// not cut short. Speed is always 2 units per second; a zero x direction counts as
		// positive.
		if (robot.GetComponent<Animator>().GetInteger("state") == 0 || robot.GetComponent<Animator>().GetInteger("state") == 1)
		{
			int sign = 1;
			if (direction.x < 0)
			{
				sign = -1;
			}
			
			rigidbody2D.velocity = new Vector2(2*sign , rigidbody2D.velocity.y);
			robot.GetComponent<Animator>().SetInteger("state",1);
		}

	}
	public void stopMove()
	{
		rigidbody2D.velocity = new Vector2(0 , rigidbody2D.velocity.y);
		robot.GetComponent<Animator>().SetInteger("state",0);
	}
	public void dmg(float dmg)
	{
		if (!flagTakeDmg)
		{
			hitAnim.GetComponent<MyCfxScrip>().play();
			// Example: a hit of 7 at currentLevel 0 removes 70 hp; at level 4 it removes 70 / 5 =
			// 14.
			dmg *= 10f;
			dmg /= MApplication.instance.currentLevel + 1;
			flagTakeDmg = true;
			Invoke("returnFlagtoFalse",0.5f);
			hp -= dmg;
			if (hp <= 0)
			{
				// The slider is zeroed here because die sets flagDie, after which Update no longer
				// refreshes it.
				hpSlider.value = 0;				
				die ();			
			}		
		}
	}
	
	private void returnFlagtoFalse()
	{
		flagTakeDmg = false;
	}
	
	private void die()
	{
		// Cancels the pending reset so that state 7 is not overwritten with 0.
		CancelInvoke("returnToSimpleState");
		robot.GetComponent<Animator>().SetInteger("state",7);
		Camera.main.GetComponent<Game>().Complete(true,0);
		PlayerScript.flagDie = true;
	}
	
	public void jump()
	{
		// Both tests check state 0, so a jump can only start from idle.
		if (robot.GetComponent<Animator>().GetInteger("state") == 0 || robot.GetComponent<Animator>().GetInteger("state") == 0)
		{
			Invoke("jumpReal", 0.5f);
			activeObj.GetComponent<Animator>().SetInteger("state",2);
			Invoke("returnAfterJump",2);
		}
	}
	private void jumpReal()
	{
		// Pushes activeObj's own body up by 7, not this object's rigidbody.
		activeObj.rigidbody2D.velocity = new Vector2(activeObj.rigidbody2D.velocity.x , activeObj.rigidbody2D.velocity.y + 7);
	}
	private void returnAfterJump()
	{
		activeObj.GetComponent<Animator>().SetInteger("state",0);
	}
	private void range()
	{
		if (transform.position.x - player.transform.position.x > 0)
		{
			move(new Vector3(-1,0,0));
		}
		else
		{
			move(new Vector3(1,0,0));
		}	
	}
	
	private void melee()
	{
		if (!flagAttack)
		{
			// Integer Random.Range excludes its upper bound, so this yields 1 or 2, and strike and
			// kick are each chosen about half the time.
			if (Random.Range(1,3) == 1)
			{
				strike();
			}
			else
			{
				kick();
			}
		}
	}
	
	private void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "Player")
		{
			acceptAttackFlag = true;		
		}
	}
	
	private void OnTriggerExit2D(Collider2D other) {
		if (other.gameObject.tag == "Player")
		{
			acceptAttackFlag = false;		
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Everything stops while time is frozen (MFinish sets timeScale to 0) or once either
		// fighter has died.
		if (Time.timeScale != 0 && !PlayerScript.flagDie)
		{
			if (transform.position.x - player.transform.position.x > 0)
			{
				GetComponent<MSprite>().scaleX = -1;
			}
			else
			{
				GetComponent<MSprite>().scaleX = 1;
			}
			// Velocity loses 5% per frame, so how fast it decays depends on the frame rate.
			rigidbody2D.velocity *= 0.95f;
			if (!acceptAttackFlag)
			{
				range();			
			}
			else
			{
				melee();
			}
			// Pins the robot child to this object's origin on every frame.
			robot.transform.localPosition = Vector3.zero;
			// hp starts at 100, so dividing by 100 maps it onto the slider's 0 to 1 range.
			hpSlider.value = hp / 100;
		}
	}
}
