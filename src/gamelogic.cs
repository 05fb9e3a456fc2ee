using UnityEngine;

/// <summary>
/// Empty component: Start and Update do nothing here.
/// </summary>
public class gamelogic : MonoBehaviour
{

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
