/*
 * Keeps this object trailing a target, once per frame after movement updates: its yaw and height
 * ease toward the target's with a per-frame step of damping times frame time, then it sits
 * distance behind along that yaw and faces the target.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    public Transform target;

    public float distance = 10.0f;

    public float height = 5.0f;

    public float heightDamping = 2.0f;

    public float rotationDamping = 3.0f;

    public virtual void LateUpdate()
    {
        if (!target) return;
        var wantedRotationAngle = target.eulerAngles.y;
        var wantedHeight = target.position.y + height;
        var currentRotationAngle = transform.eulerAngles.y;
        var currentHeight = transform.position.y;
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        transform.position = target.position;
        // Yaw 0 and distance 10 put it 10 units down the target's negative z axis before the
        // height is set.
        transform.position -= currentRotation * Vector3.forward * distance;
        var position = transform.position;
        position.y = currentHeight;
        transform.position = position;
        transform.LookAt(target);
    }
}
