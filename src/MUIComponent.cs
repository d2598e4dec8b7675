using UnityEngine;

public class MUIComponent : MonoBehaviour
{
	public	float	width;
	public	float	scaleX = 1;
	public	float	scaleY = 1;
}
