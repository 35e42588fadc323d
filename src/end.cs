using UnityEngine;

/// <summary>
/// Survives scene loads, so Escape quits from any screen.
/// </summary>
public class end : MonoBehaviour
{
    void Start()
    {
        // Each load of the scene that holds this object makes another copy.
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
