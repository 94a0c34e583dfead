// Stand-in for the asset store's Joystick Pack FixedJoystick: an on-screen stick whose
// position the host sets (Horizontal, Vertical from -1 to 1).
using UnityEngine;

public class FixedJoystick : MonoBehaviour
{
    public float Horizontal, Vertical;
}
