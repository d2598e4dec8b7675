/*
 * Pause popup. Start sets the static shown flag, wires the buttons, localizes the title and, like
 * MFinish, centres itself in the "popup" layer with a half-transparent backdrop. Resume hides the
 * popup, re-enables the pause button's collider and clears the pause flag. OnDestroy resets both
 * shown and pause.
 */
using UnityEngine;

public class MPause : MonoBehaviour  
{
	public	static	bool shown = false;
	public	tk2dTextMesh	  label;
	public	MButton menuBtn;
	public	MButton resumeBtn;
	public	MButton replayBtn;
	public	GameObject back;
	
	// Use this for initialization
	void Start () 
	{
		shown = true;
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
			// Deactivating rather than destroying does not run OnDestroy, so shown is not reset on
			// resume.
			active = false;
			// Needs a scene object named "PauseBtn" that has an MButton with a collider.
			GameObject.Find("PauseBtn").GetComponent<MButton>().collider2D.enabled = true;
			MApplication.instance.pause = false;
		};
		
		replayBtn.onDown			= (MButton a) =>
		{
		};
		replayBtn.onClick			= (MButton a) =>
		{
			Application.LoadLevel("Game");
		};

		label.text	= Localization.getText("pause");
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
	void OnDestroy ()
	{
		shown = false;
		MApplication.instance.pause = false;
	}
}
