using UnityEngine;

public class MScene : MonoBehaviour
{
}
