using UnityEngine;
using DG.Tweening;

/// <summary>
/// Empty component with no behaviour.
/// </summary>
public class enemyBehaver : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
