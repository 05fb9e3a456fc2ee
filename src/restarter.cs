using UnityEngine;

public class restarter : MonoBehaviour
{
   
    // Use this for initialization
    void Start()
    {
	
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }

    public void restartScene()
    {
        // Reloads whichever level is currently loaded, resetting its scene.
        Application.LoadLevel(Application.loadedLevel);
        
    }
}
