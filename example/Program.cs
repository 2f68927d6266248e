// The host's part: builds a scene and calls the scripts as the engine would, frame by frame.
using System;
using UnityEngine;

// Steering input comes from the first command-line argument, parsed in the current culture, or 0
// when none is given.
Input.axes["Horizontal"] = args.Length > 0 ? float.Parse(args[0]) : 0;
Time.deltaTime = 0.02f;

var ground = new GameObject();
ground.AddComponent<Collider>();
// The only collider: a plane through the origin, tilted 5 degrees about z.
ground.transform.rotation = Quaternion.Euler(0, 0, 5);

var vehicle = new GameObject();
vehicle.transform.position = new Vector3(0, 1, 0);
var body = vehicle.AddComponent<Rigidbody>();
var hover = vehicle.AddComponent<newScript>();
hover.enableControl = true;
hover.thrusters = new[] { new Vector3(-1, 0, 1), new Vector3(1, 0, 1) };
hover.thrustForce = 50;
hover.steerForce = 10;
hover.steerPosZ = 2;

var followCamera = new GameObject();
var follow = followCamera.AddComponent<SmoothFollow>();
follow.target = vehicle.transform;

var lookCamera = new GameObject();
lookCamera.transform.position = new Vector3(5, 3, -5);
lookCamera.AddComponent<Rigidbody>();
var look = lookCamera.AddComponent<SmoothLookAt>();
look.target = vehicle.transform;

hover.Start();
look.Start();
for (var frame = 1; frame <= 3; frame++)
{
    Console.WriteLine($"frame {frame}");
    // Cleared before each step so the printed force and torque are that frame's alone, not a
    // running total.
    body.force = body.torque = new Vector3();
    hover.FixedUpdate();
    // The cameras update after FixedUpdate so they track the vehicle's position from the same
    // frame.
    follow.LateUpdate();
    look.LateUpdate();
    hover.OnDrawGizmos();
    Console.WriteLine($"vehicle at {vehicle.transform.position}, force {body.force}, torque {body.torque}");
    Console.WriteLine($"follow camera at {followCamera.transform.position}, rotation {followCamera.transform.eulerAngles}");
    Console.WriteLine($"look camera at {lookCamera.transform.position}, rotation {lookCamera.transform.eulerAngles}");
}
