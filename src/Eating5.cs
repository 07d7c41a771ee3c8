using UnityEngine;

public class Eating5 : MonoBehaviour
{
}
