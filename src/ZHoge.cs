using UnityEngine;

public class ZHoge : MonoBehaviour
{
    public Yhoge yHogeon;
    // Start is called before the first frame update
    void Start()
    {
        // yHogeon must be assigned in the inspector, or this throws.
        int houglef = yHogeon.YHogehoge;
        Debug.Log(string.Format("{0}", houglef));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
