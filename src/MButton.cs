using UnityEngine;

public class MButton : MSprite
{
	public	System.Action<MButton>	onDown;
	public	System.Action<MButton>	onClick;
	public	System.Action<MButton>	onCancel;
	private	bool	pressed;

	void OnMouseDown()
	{
		pressed = true;
		if (onDown != null)
		{
			onDown(this);
		}
	}
	void OnMouseUpAsButton()
	{
		pressed = false;
		if (onClick != null)
		{
			onClick(this);
		}
	}
	void OnMouseExit()
	{
		if (pressed && onCancel != null)
		{
			onCancel(this);
		}
		pressed = false;
	}
	public void disableBtnForSeconds(float seconds)
	{
		collider2D.enabled = false;
		Invoke("enableBtn", seconds);
	}
	private void enableBtn()
	{
		collider2D.enabled = true;
	}
}
