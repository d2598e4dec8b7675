/*
 * Player fighter driven by buttons wired in Start. Strike and kick play an attack state and, about
 * 0.25 s later, damage the enemy if it is within 4.5 units. Block holds state 6, during which dmg
 * is ignored. Two more buttons start a car dash or fire a web projectile, each with a 15 s
 * cooldown. Most actions require the robot's animator state to be 0, and the Invoke-scheduled
 * returnToSimpleState sets it back, switching out of car form first if needed. Death sets the
 * static flagDie shared with EnemyScript and reports a loss to Game 2 s later.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	public MButton transformToCar;
	public MButton transformToPlane;
	public MButton strikeBtn;
	public MButton kickBtn;
	public MButton blockBtn;
	
	private float speed;
	public MSlider hpSlider;
	public float hp = 100;
	private bool flagTakeDmg = false;
	/// <summary>
	/// Static, so its value outlives a scene load; Start resets it, and EnemyScript both reads and
	/// sets it.
	/// </summary>
	public static bool flagDie = false;
	public GameObject activeObj;
	/// <summary>
	/// Index 0 is activated by transformCar, and index 1 by Start and transformRobot.
	/// </summary>
	public GameObject[] conteiners; 
	public GameObject robot;
	public GameObject enemyrobot;
	public GameObject wheelFront;
	public GameObject wheelBack;

	public GameObject hitAnim;
	public GameObject createBulletPos;
	public 	GameObject web;
	// Use this for initialization
	void Start ()
	{  
		flagDie = false;
		strikeBtn.onClick = (MButton a) =>
		{
			if (robot.GetComponent<Animator>().GetInteger("state") == 0)
			{
				strike();
				// Requiring state 0 means a new attack cannot begin until the previous one's reset
				// has run, in addition to the 1 s cooldown.
				strikeBtn.disableBtnForSeconds(1);
			}
		};
		kickBtn.onClick = (MButton a) =>
		{
			if (robot.GetComponent<Animator>().GetInteger("state") == 0)
			{
				kick();
				kickBtn.disableBtnForSeconds(1);
			}
		};
		
		transformToCar.onClick = (MButton a) =>
		{
			if (robot.GetComponent<Animator>().GetInteger("state") == 0)
			{
				transformCar();
				transformToCar.disableBtnForSeconds(15);
			}
		};
		transformToPlane.onClick = (MButton a) =>
		{
			if (robot.GetComponent<Animator>().GetInteger("state") == 0)
			{
				transformToPlane.disableBtnForSeconds(15);
				specAttack(); 
			}
		};
		// Pressing enters block state 6; release (onClick) and onCancel both leave it, but only if
		// it is still 6.
		blockBtn.onDown = (MButton a) =>
		{
			if (robot.GetComponent<Animator>().GetInteger("state") == 0)
			{
				robot.GetComponent<Animator>().SetInteger("state", 6);
			}
		};
		blockBtn.onClick = (MButton a) =>
		{
			if (robot.GetComponent<Animator>().GetInteger("state") == 6)
			{
				robot.GetComponent<Animator>().SetInteger("state", 0);
			}
		};
		blockBtn.onCancel = (MButton a) =>
		{
			if (robot.GetComponent<Animator>().GetInteger("state") == 6)
			{
				robot.GetComponent<Animator>().SetInteger("state", 0);
			}
		};
		activeObj = conteiners[1];
	}
	private void strike()
	{
		robot.GetComponent<Animator>().SetInteger("state",4);
		Invoke("returnToSimpleState",0.5f );
		Invoke("enemyDmg",0.25f );
	}
	private void kick()
	{
		robot.GetComponent<Animator>().SetInteger("state",5);
		Invoke("returnToSimpleState",0.5f );
		Invoke("enemyDmg",0.255f );
	}
	
	private void enemyDmg()
	{
		if (Vector2.Distance(robot.transform.position,enemyrobot.transform.position) < 4.5f)
		{
			// Integer Random.Range gives 5 to 9, which EnemyScript.dmg scales; for example, 7 at
			// level 1 removes 35 hp. Needs an object named "Enemy".
			GameObject.Find("Enemy").GetComponent<EnemyScript>().dmg( Random.Range(5,10));
		}
	}
	private void returnToSimpleState()
	{
		// After a car dash activeObj is conteiners[0], so it switches back to robot form and
		// clears speed.
		if (activeObj != robot)
		{
			transformRobot();
			speed = 0;			
		}
		robot.GetComponent<Animator>().SetInteger("state",0);
	}

	private void specAttack()
	{
		robot.GetComponent<Animator>().SetInteger("state",8);
		Vector3 pos = createBulletPos.transform.position;
		pos.x += 0.5f;
		
		GameObject bullet = Instantiate(web, pos, new Quaternion(0,0,0,0)) as GameObject;
		// Mathf.Sign turns the facing scale into ±1 (1 for 0), so the web flies at 10 units per
		// second toward the facing side.
		bullet.rigidbody2D.velocity = new Vector2(10 *(Mathf.Sign(activeObj.GetComponent<MSprite>().scaleX)),0);
		Invoke("returnToSimpleState",1f );
	}
	
	public  void move(Vector3 direction)
	{
		// Allowed only in states 0 or 1, but the walking state is set on activeObj's animator
		// rather than robot's.
		if (robot.GetComponent<Animator>().GetInteger("state") == 0 || robot.GetComponent<Animator>().GetInteger("state") == 1)
		{
			int sign = 1;
			if (direction.x < 0)
			{
				sign = -1;
			}
			
			rigidbody2D.velocity = new Vector2(2*sign , rigidbody2D.velocity.y);
			activeObj.GetComponent<Animator>().SetInteger("state",1);
		}

	}
	public void stopMove()
	{
		rigidbody2D.velocity = new Vector2(0 , rigidbody2D.velocity.y);
		activeObj.GetComponent<Animator>().SetInteger("state",0);
	}
	
	private void transformCar()
	{
		// Robot state 1 makes every button handler that requires state 0 do nothing until
		// returnToSimpleState runs at 2 s.
		robot.GetComponent<Animator>().SetInteger("state",1);
		Vector3 pos = activeObj.transform.position;
		foreach( GameObject obj in conteiners )
		{
			obj.SetActive(false);
		}
		float tempScale = activeObj.GetComponent<MSprite>().scaleX;
		activeObj = conteiners[0];
		activeObj.SetActive(true);
		activeObj.GetComponent<MSprite>().scaleX = tempScale;
		// The car is placed at y = 1; transformRobot uses 2.4 for the robot.
		pos.y = 1;
		activeObj.GetComponent<MSprite>().rotation = 0;
		activeObj.transform.position = pos;
		// speed is ±2000 depending on facing; reverseCar flips its sign at 1 s, and
		// returnToSimpleState zeroes it at 2 s.
		speed = 2000 * activeObj.GetComponent<MSprite>().scaleX;
		Invoke("reverseCar",1f );
		Invoke("returnToSimpleState",2f );
	}
	
	private void reverseCar()
	{
		speed = -2000  * activeObj.GetComponent<MSprite>().scaleX;
	}
	
	private void transformRobot()
	{
		Vector3 pos = activeObj.transform.position;
		foreach( GameObject obj in conteiners )
		{
			obj.SetActive(false);
		}
		pos.y = 2.4f;
		activeObj = conteiners[1];
		activeObj.SetActive(true);
		activeObj.GetComponent<MSprite>().rotation = 0;
		activeObj.transform.position = pos;
	}
	
	public void dmg(float dmg)
	{
		// Blocking (state 6) ignores damage entirely. Otherwise the raw amount is subtracted, with
		// no level scaling, and further hits are ignored for 0.5 s.
		if (!flagTakeDmg && robot.GetComponent<Animator>().GetInteger("state") != 6)
		{
			hitAnim.GetComponent<MyCfxScrip>().play();
			flagTakeDmg = true;
			Invoke("returnFlagtoFalse",0.5f);
			hp -= dmg;
			if (hp <= 0)
			{
				die();
			}		
		}
	}
	
	private void returnFlagtoFalse()
	{
		flagTakeDmg = false;
	}
	
	void die()
	{
		// Zeroed here because setting flagDie stops Update from refreshing the slider.
		hpSlider.value = 0;
		flagDie = true;
		robot.GetComponent<Animator>().SetInteger("state",7);
		Invoke("delayFinish",2f);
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
		// Pushes this object's rigidbody, whereas EnemyScript.jumpReal pushes activeObj's.
		rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x , rigidbody2D.velocity.y + 7);
	}
	private void returnAfterJump()
	{
		activeObj.GetComponent<Animator>().SetInteger("state",0);
	}
	private void delayFinish()
	{
		Camera.main.GetComponent<Game>().Complete(false,0);
	}
	// Update is called once per frame
	void Update () 
	{
		if (Time.timeScale != 0  && !flagDie)
		{
			// Faces the enemy: when the robot is left of it, scaleX is 1.
			if (robot.transform.position.x - enemyrobot.transform.position.x < 0)
			{
				robot.GetComponent<MSprite>().scaleX = 1;
			}
			else
			{
				robot.GetComponent<MSprite>().scaleX = -1;
			}
			hpSlider.value = hp / 100;
		}
	}
}
