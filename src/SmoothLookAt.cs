/*
 * Turns this object to face a target each frame, either easing by slerp or snapping; Start stops
 * physics from rotating an attached Rigidbody.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Look At")]
public class SmoothLookAt : MonoBehaviour
{
    public Transform target;

    public float damping = 6.0f;

    public bool smooth = true;

    public virtual void LateUpdate()
    {
        if (target)
        {
            if (smooth)
            {
                var rotation = Quaternion.LookRotation(target.position - transform.position);
                // Damping 6 at 0.02 seconds per frame covers 12% of the remaining turn each frame.
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
            }
            else
            {
                transform.LookAt(target);
            }
        }
    }

    public virtual void Start()
    {
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
}
