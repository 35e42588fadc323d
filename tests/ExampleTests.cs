/*
 * Drives the Example scene as typed input through Program.Line, then checks what the scripts did
 * to the walker, camera and cube. Each test starts the scene fresh with Play.Start. The value it
 * returns is read as the captured console text. The timing of each check follows from the 1/60 s
 * frame and from the values ExampleScene gives.
 */
using System;
using UnityEngine;
using Xunit;

public class ExampleTests
{
    [Fact]
    public void HeldArrowStepsTheWalkerWithNoBounds()
    {
        Play.Start("Example");
        var human = GameObject.Find("Human").transform;
        // The arrow is held for 42 frames, then 18 more frames run with nothing held. The walker
        // should end at x = 3, three steps of the moveLength 1 set in ExampleScene.
        Program.Line("RightArrow 0.7");
        Program.Line("0.3");
        Assert.Equal(3f, human.position.x, 3);
        Assert.Equal(0f, human.position.y);
    }

    [Fact]
    public void CameraCirclesTheOriginFacingTheCube()
    {
        Play.Start("Example");
        var camera = GameObject.Find("Main Camera").transform;
        // The first check comes after 1 s and the second after 2.5 s more, 3.5 s in all, so two
        // different points of the path are tested.
        foreach (var seconds in new[] { "1", "2.5" })
        {
            Program.Line(seconds);
            var p = camera.position;
            // The camera should stay 3 from the y axis while its height follows y = x² / 3 + 1.
            // For example, x = 0 gives a height of 1 and x = 3 gives 4.
            Assert.Equal(3f, MathF.Sqrt(p.x * p.x + p.z * p.z), 3);
            Assert.Equal(p.x * p.x / 3 + 1, p.y, 3);
            float pitch = camera.rotation.eulerAngles.x * MathF.PI / 180;
            float yaw = camera.rotation.eulerAngles.y * MathF.PI / 180;
            // This rebuilds the forward direction from the pitch and yaw that LookAt stores. It
            // must equal the unit vector from the camera toward the origin, where Make placed the
            // cube.
            var facing = new Vector3(MathF.Cos(pitch) * MathF.Sin(yaw), -MathF.Sin(pitch), MathF.Cos(pitch) * MathF.Cos(yaw));
            float length = MathF.Sqrt(p.x * p.x + p.y * p.y + p.z * p.z);
            Assert.Equal(-p.x / length, facing.x, 3);
            Assert.Equal(-p.y / length, facing.y, 3);
            Assert.Equal(-p.z / length, facing.z, 3);
        }
    }

    [Fact]
    public void SpinnerTurnsOneDegreeAFrame()
    {
        Play.Start("Example");
        Program.Line("1");
        // 60 frames at one degree each, from _rotate (0, 1, 0), give 60 degrees about y.
        Assert.Equal(60f, GameObject.Find("Cube").transform.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void ZHogeLogsTheLinkedValue()
    {
        var output = Play.Start("Example");
        // The empty line runs a single frame. One printed line is expected to read exactly "1".
        Program.Line("");
        Assert.Contains("1", output.ToString().Split('\n'));
    }
}
