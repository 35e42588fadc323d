using UnityEngine;

public class ZHoge : MonoBehaviour
{
    public Yhoge yHogeon;
    // Start is called before the first frame update
    void Start()
    {
        // yHogeon must be assigned in the inspector, or this throws.
        Debug.Log(string.Format("{0}", yHogeon.YHogehoge));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
