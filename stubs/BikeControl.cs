// Stand-in for the vehicle-physics component of the jet ski: it holds the speed, which the host sets.
using UnityEngine;

public class BikeControl : MonoBehaviour
{
    public float speed;
}
