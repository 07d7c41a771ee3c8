using UnityEngine;

public class robotarms_drag : MonoBehaviour
{
}
