/*
 * Spins the object by _rotate degrees every frame, regardless of frame time.
 */
using UnityEngine;

namespace Example.uGUI
{
    public class Rotater : MonoBehaviour
    {
        [SerializeField] private Vector3 _rotate = Vector3.zero;
        void Update()
        {
            transform.Rotate(_rotate);
        }
    }
}
