// Stand-in for the car-controller asset (RCC): the cars, the camera and the AI zones keep the values the
// scripts set; nothing drives them.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl, AIController;
    public float _gasInput, _brakeInput, speed;
}

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;

    public void SetPlayerCar(GameObject player) => playerCar = player;
}

public class RCC_AIBrakeZone : MonoBehaviour
{
    public float targetSpeed = 50f;
}

public class RCC_AIWaypointsContainer : MonoBehaviour { }
