/*
 * Keeps a body hovering and steerable: Start stores the downward distance to the nearest collider
 * as hoverHeight, the gap that later lift forces try to hold. When enableControl is set, each
 * FixedUpdate reads the horizontal axis to shift and steer the body, then adds lift at its center
 * and at each thruster point. OnDrawGizmos marks those points in the editor.
 */
using System;
using UnityEngine;

[Serializable]
public class newScript : MonoBehaviour
{
    public float driveForce;

    public float hoverHeight;

    public float thrustForce;

    public float steerForce;

    public float steerPosZ;

    public Vector3[] thrusters;

    public float maxVelocity;

    public LayerMask layerMask;

    public bool enableControl;

    public float steer = 0f;

    [NonSerialized]
    public static float driveMulti = 1;

    [NonSerialized]
    public static float steerMulti = -1;

    public Vector3 targetNormal;

    public RaycastHit hoverHit = new RaycastHit();

    public int x = 0;

    public float mov = 0f;

    public float mov1 = 0f;

    public virtual void Start()
    {
        x = 0;
        mov = 0;
        mov1 = 0;
        var dir = transform.TransformDirection(Vector3.down);
        if (Physics.Raycast(transform.position, dir, out hoverHit))
        {
            print(hoverHit.distance);
        }
        // On a miss hoverHit keeps its default distance of 0, so hoverHeight is 0 and every later
        // hover error is zero or negative.
        hoverHeight = hoverHit.distance;
        targetNormal = transform.up;
    }

    public virtual void FixedUpdate()
    {
        var hoverForceMulti = 20.0f;
        var groundHit = new RaycastHit();
        var rayHit = new RaycastHit();
        var hoverErr = 0.0f;
        var hoverForce = 0.0f;
        if (Physics.Raycast(transform.position, -transform.up, out groundHit))
        {
            targetNormal = groundHit.normal;
            Debug.DrawLine(transform.position, groundHit.point);
        }
        if (enableControl)
        {
            steer = Input.GetAxis("Horizontal");
            // The cast truncates, so x is ±1 only at full deflection; input such as 0.7 gives 0
            // and skips both shifts.
            x = (int)Input.GetAxis("Horizontal");
            GetComponent<Rigidbody>().AddRelativeForce(-Vector3.up * 100);
            if (x == 1)
            {
                transform.position = new Vector3(transform.position.x + 0.8f, transform.position.y, transform.position.z);
                mov1 = mov1 + 0.8f;
                print(mov);
            }
            if (x == -1)
            {
                transform.position = new Vector3(transform.position.x - 0.8f, transform.position.y, transform.position.z);
                mov1 = mov1 - 0.8f;
                print(mov);
            }
            GetComponent<Rigidbody>().AddRelativeForce(Vector3.right * steer * steerForce);
            // Equal and opposite to the previous force, so the net push cancels and only a torque
            // remains, applied steerPosZ ahead of the center.
            GetComponent<Rigidbody>().AddForceAtPosition(transform.right * (steerForce * steer * steerMulti), transform.TransformPoint(Vector3.forward * steerPosZ));
            if (Physics.Raycast(transform.position, -transform.up, out rayHit))
            {
                // Example: hoverHeight 3 and a hit 2.5 away give 0.5; being higher than
                // hoverHeight gives 0.
                hoverForce = (hoverHeight - rayHit.distance);
                if (hoverForce <= 0) hoverForce = 0;
            }
            // Within 2 units this adds 0.5 × 20 = 10 in the example.
            if (rayHit.distance <= 2) GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * (hoverForce * hoverForceMulti));
            GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * (thrustForce * (hoverForce * hoverForce)));
            for (var i = 0; i < thrusters.Length; i++)
            {
                var bpos = transform.TransformPoint(thrusters[i]);
                if (Physics.Raycast(bpos, -transform.up, out hoverHit))
                {
                    hoverErr = (hoverHeight - hoverHit.distance);
                    // Errors up to 0.1, negative ones included, become 0, so thrusters only push
                    // up; this raycast also overwrites the hoverHit field.
                    if (hoverErr <= 0.1f) hoverErr = 0;
                    GetComponent<Rigidbody>().AddForceAtPosition(transform.up * (thrustForce * hoverErr), bpos);
                }
            }
        }
    }

    public virtual void OnDrawGizmos()
    {
        for (var i = 0; i < thrusters.Length; i++)
        {
            Gizmos.DrawWireSphere(transform.TransformPoint(thrusters[i]), 0.1f);
        }
        Gizmos.DrawWireSphere(transform.TransformPoint(Vector3.forward * steerPosZ), 2);
    }
}
