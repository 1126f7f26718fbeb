// Stand-in for the car's vehicle physics controller, which can't run here: only the flag that
// lets the player drive.
using UnityEngine;

public class VehicleController2017 : MonoBehaviour
{
    public bool canControll = true;
}
