/*
 * Covers the main menu's slider, vehicles and submarine, backdrop swipes, scroller mouse drags and
 * gun aiming by touch drag. Each test builds objects with the SceneTest helpers and feeds input
 * through Engine fields or Touch. It then advances frames with Engine.Step or Engine.Run and
 * asserts positions and angles. J8 sets the shared static Constants.isGamePaused and clears it
 * again before the test ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest {
	[Fact]
	public void J2_SliderFullVehiclesDriveSubmarineCruises() {
		Engine.Load("MainMenu");
		// The slider and the vehicle clones are read only after one Step has run the loaded level.
		Engine.Step();
		Assert.Equal(100, GameObject.Find("Slider").GetComponent<Slider>().value);
		Transform v0 = GameObject.Find("Vehicle0(Clone)").transform, v1 = GameObject.Find("Vehicle1(Clone)").transform;
		Assert.Equal(-40, v0.position.x, 0);
		Assert.NotNull(GameObject.Find("Vehicle3(Clone)"));
		Transform sub = GameObject.Find("Submarine").transform;
		float z = sub.position.z;
		Engine.Run(1);
		Assert.True(v0.position.x > -35.5f && v1.position.x < 35.5f);
		// One second of running moves the submarine 30 units along z, so it cruises at 30 units
		// per second.
		Assert.Equal(z + 30, sub.position.z, 1);
	}

	[Fact]
	public void J3_SwipePansBackdropWithinClampAndDragMovesScroller() {
		Transform backdrop = Make("Backdrop").transform;
		backdrop.gameObject.AddComponent<LevelsBackgroundSmoothMovement>();
		Touch(600, 200, TouchPhase.Moved, -100);
		Engine.Run(2);
		Assert.Equal(-50, backdrop.position.x, 0);
		// The first swipe of -100 settled at x = -50, half its size. This swipe is ten times
		// larger yet stops at -135, the limit the backdrop is held to.
		Touch(600, 200, TouchPhase.Moved, -1000);
		Engine.Run(3);
		Assert.Equal(-135, backdrop.position.x, 0);

		Camera cam = Cam("Main Camera", new Vector3(27, 0, -10), "MainCamera");
		GameObject scroller = Box("Scroller", new Vector3(27, 0, 0), 1);
		scroller.AddComponent<Scroller>().cam = cam;
		Engine.mousePosition = new Vector3(400, 240, 0);
		Engine.mouseHeld[0] = true;
		Engine.Step();
		Engine.mousePosition = new Vector3(440, 240, 0);
		Engine.Step();
		// A 40-pixel drag moves the scroller only part of the way, between 27.5 and 29.4. A drag
		// to x = 800 pins it at 29.4, its upper bound.
		Assert.True(scroller.transform.position.x > 27.5f && scroller.transform.position.x < 29.4f);
		Engine.mousePosition = new Vector3(800, 240, 0);
		Engine.Step();
		Assert.Equal(29.4f, scroller.transform.position.x, 3);
	}

	[Fact]
	public void J8_TouchDragTurnsGunSmoothlyPitchClampedFrozenWhenPausedSliderIgnored() {
		GameObject gun = Make("MissileGun");
		SmoothRotationScript aim = Make("Aim").AddComponent<SmoothRotationScript>();
		aim.MissileGun = gun;
		aim.FrontViewCamera = Cam("Front", Vector3.zero);
		SmoothRotationScript2 aim2 = Make("Aim2").AddComponent<SmoothRotationScript2>();
		aim2.MissileGun = Make("MissileGun2");
		aim2.FrontViewCamera = aim.FrontViewCamera;
		// This drag starts at x = 100 and leaves rotx at 0. The later drags at x = 600 do turn the
		// gun, so the touch position decides whether a drag is taken.
		Touch(100, 200, TouchPhase.Moved, -50);
		Assert.Equal(0, aim.rotx);
		for (int i = 0; i < 10; i++) Touch(600, 200, TouchPhase.Moved, -10, 100);
		// Ten moves with dy = 100 give rotx 18. After settling, the first gun's pitch reads 330,
		// which is -30, while SmoothRotationScript2 pitches its gun to +30.
		Assert.Equal(18, aim.rotx, 3);
		float yaw = gun.transform.localEulerAngles.y;
		Assert.True(yaw > 342 && yaw < 359);
		// Sixty stationary frames let the smoothed rotation reach its targets, so the angles below
		// are final values.
		for (int i = 0; i < 60; i++) Touch(600, 200);
		Assert.Equal(330, gun.transform.localEulerAngles.x, 0);
		Assert.Equal(342, gun.transform.localEulerAngles.y, 0);
		Assert.Equal(30, aim2.MissileGun.transform.localEulerAngles.x, 0);

		// While the game is paused, or while an EventSystem has a slider selected, the same drag
		// leaves rotx at 18.
		Constants.isGamePaused = true;
		Touch(600, 200, TouchPhase.Moved, -10);
		Assert.Equal(18, aim.rotx, 3);
		Constants.isGamePaused = false;
		Make("EventSystem").AddComponent<EventSystem>().SetSelectedGameObject(Make("Slider"));
		Touch(600, 200, TouchPhase.Moved, -10);
		Assert.Equal(18, aim.rotx, 3);
	}
}
