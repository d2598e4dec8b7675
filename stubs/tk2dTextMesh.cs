// Stand-in for tk2dTextMesh, the text mesh of 2D Toolkit: it keeps its text and draws nothing.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public	string	text;
}
