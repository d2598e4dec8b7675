using UnityEngine;

public class MSlider : MUIComponent
{
	public	float	value;
}
