/*
 * Exercises the follow camera, look-at camera and hover vehicle scripts. Each test builds objects
 * with Make, sets Time.deltaTime and Input axes by hand, calls Start, FixedUpdate, LateUpdate or
 * OnDrawGizmos directly, and compares results as formatted strings.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the stand-in's static scene, run one at a time.
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this runs before each one; without it a
    /// ground plane or axis value from an earlier test would still be in effect.
    /// </summary>
    public JobTests() { Physics.colliders.Clear(); Input.axes.Clear(); }

    static T Make<T>(float x, float y, float z) where T : Component, new()
    {
        var gameObject = new GameObject();
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject.AddComponent<T>();
    }

    [Fact]
    public void SmoothFollowSitsBehindTargetAtHeightFacingIt()
    {
        var follow = Make<SmoothFollow>(0, 0, 0);
        follow.LateUpdate();
        Assert.Equal("(0.00, 0.00, 0.00)", follow.transform.position.ToString());

        // Make<Transform> adds a second Transform, but .transform is the object's first one, which
        // Make placed at (1, 2, 3).
        follow.target = Make<Transform>(1, 2, 3).transform;
        follow.target.rotation = Quaternion.Euler(0, 90, 0);
        Time.deltaTime = 1;
        follow.LateUpdate();
        // The target faces +x, so behind it is -x: 10 back and 5 up gives (-9, 7, 3), and the
        // pitch down toward it is atan(5 / 10) = 26.57 degrees.
        Assert.Equal("(-9.00, 7.00, 3.00)", follow.transform.position.ToString());
        Assert.Equal("(26.57, 90.00, 0.00)", follow.transform.eulerAngles.ToString());
    }

    [Fact]
    public void SmoothLookAtTurnsDampedOrAtOnceAndFreezesItsBody()
    {
        // Start on an object without a Rigidbody is expected not to throw.
        Make<SmoothLookAt>(0, 0, 0).Start();
        var look = Make<SmoothLookAt>(0, 0, 0);
        look.gameObject.AddComponent<Rigidbody>();
        look.Start();
        Assert.True(look.GetComponent<Rigidbody>().freezeRotation);

        look.target = Make<Transform>(10, 0, 0).transform;
        look.damping = 1;
        Time.deltaTime = 0.5f;
        // With damping 1 and deltaTime 0.5 the expected turn is half of the 90 degrees toward the
        // target on +x.
        look.LateUpdate();
        Assert.Equal("(0.00, 45.00, 0.00)", look.transform.eulerAngles.ToString());
        look.smooth = false;
        look.LateUpdate();
        Assert.Equal("(0.00, 90.00, 0.00)", look.transform.eulerAngles.ToString());
    }

    [Fact]
    public void HoverVehicleStepsAndLiftsOnlyWhileControlled()
    {
        var hover = Make<newScript>(1, 2, 0);
        var body = hover.gameObject.AddComponent<Rigidbody>();
        hover.thrusters = new[] { Vector3.forward };
        hover.thrustForce = hover.steerForce = 10;
        hover.transform.rotation = Quaternion.Euler(0, 90, 0);
        hover.Start();
        Assert.Equal(0, hover.hoverHeight);
        Make<Collider>(0, 0, 0);
        // Once the plane through the origin exists, the vehicle at y = 2 expects a hover height of
        // 2.
        hover.Start();
        Assert.Equal(2, hover.hoverHeight);

        Input.axes["Horizontal"] = 1;
        hover.FixedUpdate();
        Assert.Equal("(0.00, 0.00, 0.00)", body.force.ToString());
        Assert.Equal(0, hover.mov1);

        hover.enableControl = true;
        hover.FixedUpdate();
        hover.FixedUpdate();
        Assert.Equal(2.6f, hover.transform.position.x, 0.001f);
        Assert.Equal(1.6f, hover.mov1, 0.001f);
        Assert.Equal(0, body.force.z, 0.001f);
        Input.axes["Horizontal"] = 0.5f;
        hover.FixedUpdate();
        Assert.Equal(1.6f, hover.mov1, 0.001f);
        Input.axes["Horizontal"] = -1;
        hover.FixedUpdate();
        Assert.Equal(1.8f, hover.transform.position.x, 0.001f);
        Assert.Equal(0.8f, hover.mov1, 0.001f);

        Input.axes["Horizontal"] = 0;
        string ForceAt(float height)
        {
            hover.transform.position = new Vector3(0, height, 0);
            body.force = new Vector3();
            hover.FixedUpdate();
            return body.force.ToString();
        }
        // Each call resets position and summed force first, so the result is one step's force at
        // that height.
        Assert.Equal("(0.00, -82.50, 0.00)", ForceAt(1.5f));
        Assert.Equal("(0.00, -98.34, 0.00)", ForceAt(1.92f));
        Assert.Equal("(0.00, -100.00, 0.00)", ForceAt(3));
    }

    [Fact]
    public void HoverVehicleGizmosMarkThrustersAndSteeringPoint()
    {
        var hover = Make<newScript>(0, 1, 0);
        hover.thrusters = new[] { Vector3.right, -Vector3.right };
        hover.steerPosZ = 2;
        var output = new StringWriter();
        // Captured so the gizmo lines, which the stub writes to standard output, can be compared.
        Console.SetOut(output);
        hover.OnDrawGizmos();
        Assert.Equal("wire sphere at (1.00, 1.00, 0.00), radius 0.1\nwire sphere at (-1.00, 1.00, 0.00), radius 0.1\n"
            + "wire sphere at (0.00, 1.00, 2.00), radius 2\n", output.ToString());
    }
}
