/*
 * Moves the camera each frame on a loop of radius _distance around the world origin, bobbing up
 * and down, and turns it to face _target.
 */
using UnityEngine;

namespace Example.uGUI
{
    public class CameraMover : MonoBehaviour
    {
        [SerializeField] private float _distance = 3F;
        [SerializeField] private float _speed = 0.5F;
        [SerializeField] private Transform _target;

        private void Update()
        {
            var radian = Time.time * _speed;
            var posX = Mathf.Sin(radian) * _distance;
            // At radian π/2 with the defaults, the camera sits at (3, 4, 0); at 0 it sits at (0,
            // 1, 3).
            var posY = Mathf.Sin(radian) * Mathf.Sin(radian) * _distance + 1;
            var posZ = Mathf.Cos(radian) * _distance;
            transform.position = new Vector3(posX, posY, posZ);
            transform.LookAt(_target);
        }
    }
}
