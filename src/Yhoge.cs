using UnityEngine;

/// <summary>
/// Holds one public int that ZHoge reads.
/// </summary>
public class Yhoge : MonoBehaviour
{
    /// <summary>
    /// Read by ZHoge in its Start.
    /// </summary>
    public int YHogehoge = 1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
