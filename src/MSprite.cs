using UnityEngine;

public class MSprite : MUIComponent
{
	public	float	alpha = 1;
	public	float	rotation;
}
