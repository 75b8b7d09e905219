/*
 * Tests scenery components against the engine's static scene state, so parallel runs are disabled;
 * each test adds objects to an empty level, advances the engine, then checks a transform or
 * texture offset.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ScenerySteps {
	/// <summary>
	/// xUnit builds a new instance per test, so this loads one empty level and runs a frame to
	/// start every test from a fresh scene.
	/// </summary>
	public ScenerySteps () {
		Engine.levels = new Action[] { () => { } };
		Application.LoadLevel (0);
		Engine.Frame ();
	}

	[Fact]
	public void RotateBehaviourTurnsItsAmountEachSecond () {
		var rotate = new GameObject ().AddComponent<RotateBehaviour> ();
		rotate.RotationAmount = new Vector3 (0, 90, 0);
		Engine.Run (2);
		// A yaw amount of 90 over Run(2) gives 180, checked to one decimal place.
		Assert.Equal (180, rotate.transform.localEulerAngles.y, 1);
	}

	[Fact]
	public void ScrollBehaviourAdvancesTheTextureOffset () {
		var gameObject = new GameObject ();
		var renderer = gameObject.AddComponent<Renderer> ();
		gameObject.AddComponent<ScrollBehaviour> ().uvAnimationRate = new Vector2 (0.5f, 0);
		Engine.Run (2);
		Assert.Equal (1, renderer.materials[0].GetTextureOffset ("_MainTex").x, 1);
	}

	[Fact]
	public void LookAtBehaviourFacesItsTarget () {
		var target = new GameObject ();
		target.transform.position = new Vector3 (10, 0, 10);
		var look = new GameObject ().AddComponent<LookAtBehaviour> ();
		look.Target = target.transform;
		Engine.Frame ();
		// A target at (10, 0, 10) from the origin lies midway between the x and z axes, giving a
		// 45 degree yaw.
		Assert.Equal (45, look.transform.localEulerAngles.y, 1);
	}

	[Fact]
	public void LookAtCameraBehaviourTurnsOnlyAboutTheVerticalAxis () {
		var camera = new GameObject { tag = "MainCamera" };
		camera.AddComponent<Camera> ();
		camera.transform.position = new Vector3 (-10, 50, 0);
		var sign = new GameObject ().AddComponent<LookAtCameraBehaviour> ();
		Engine.Frame ();
		// The camera is 50 units up, yet pitch must stay 0; lying along negative x gives a yaw of
		// -90.
		Assert.Equal (0, sign.transform.localEulerAngles.x, 1);
		Assert.Equal (-90, sign.transform.localEulerAngles.y, 1);
	}
}
