using UnityEngine;

public class finishScript : MonoBehaviour
{
	public	static	bool	finish = false;
}
