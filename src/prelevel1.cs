using UnityEngine;
using UnityEngine.SceneManagement;

public class prelevel1 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        LoadScene();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void LoadScene()
    {
        // Begins loading build index 3 asynchronously as soon as Start runs.
        SceneManager.LoadSceneAsync(3);
    }
}
