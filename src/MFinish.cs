/*
 * End-of-level popup. Start wires the menu, resume and replay buttons to scene loads, moves the
 * popup into the "popup" sorting layer at the world origin and makes its backdrop half
 * transparent. showStars clamps the earned count on a win or hides every star on a loss. Update
 * then lights one star per second with its particle effect, and after the last one waits one more
 * second before freezing time. OnDestroy clears the application pause flag.
 */
using UnityEngine;

public class MFinish : MonoBehaviour
{
	public	tk2dTextMesh	  label;
	public	MButton menuBtn;
	public	MButton resumeBtn;
	public	MButton replayBtn;
	public	GameObject back;
	public	GameObject[] stars;
	public	GameObject[] starsFill;
	/// <summary>
	/// countStar is the number of stars still to light; setStarNumber indexes the next one.
	/// </summary>
	private	int countStar;
	
	private	int setStarNumber;
	private	float timer;
	// Use this for initialization
	void Start () 
	{
		menuBtn.onDown			= (MButton a) =>
		{
		};
		menuBtn.onClick			= (MButton a) =>
		{
			Application.LoadLevel("Menu");
		};
		resumeBtn.onDown			= (MButton a) =>
		{			
		};
		resumeBtn.onClick			= (MButton a) =>
		{
			MApplication.instance.pause = false;
			Application.LoadLevel("Levels");
		};
		
		replayBtn.onDown			= (MButton a) =>
		{
		};
		replayBtn.onClick			= (MButton a) =>
		{
			Application.LoadLevel("Game");
		};
		
		back.renderer.sortingLayerName = "popup";
		replayBtn.renderer.sortingLayerName = "popup";
		resumeBtn.renderer.sortingLayerName = "popup";
		menuBtn.renderer.sortingLayerName = "popup";
		
		MSprite s 		= back.GetComponent<MSprite>();
		s.scaleX = s.scaleY = 1;
		
		Vector3 position	= transform.position;
		position.x = 0;
		position.y = 0;
		transform.position = position;
		
		s.alpha = 0.5f;
	}
	public void showStars(int count , bool complete)
	{
		if (complete)
		{
			countStar = count;
			// Clamps the count to 0..3, so 5 becomes 3 and -1 becomes 0, which also bounds how far
			// setStarNumber can advance.
			if (countStar > 3)
			{
				countStar = 3;
			}
			if (countStar < 0)
			{
				countStar = 0;
			}
		}
		else
		{
			foreach( GameObject obj in stars )
			{
				obj.SetActive(false);
			}
		}
	}
	// Update is called once per frame
	void Update () 
	{
		if (countStar > 0)
		{
			timer += Time.deltaTime;
			if (timer >= 1)
			{
				timer = 0;
				countStar--;
				// A null starsFill entry is skipped, but stars[setStarNumber] must have a first
				// child that carries MyCfxScrip.
				if (starsFill[setStarNumber] != null)
				{
					starsFill[setStarNumber].SetActive(true);
				}
				stars[setStarNumber].transform.GetChild(0).GetComponent<MyCfxScrip>().play();
				setStarNumber++;
			}
		}
		else
		{
			// Once no stars remain, the timer runs from 0 again. If there were no stars at all,
			// time freezes one second after the popup starts.
			timer += Time.deltaTime;
			if (timer >= 1)
			{
				// timeScale 0 stops the Update loops in EnemyScript and PlayerScript, which check
				// for it.
				Time.timeScale = 0;
			}
		}
	}
	
	void OnDestroy()
	{
		MApplication.instance.pause = false;
	}
}
