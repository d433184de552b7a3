/*
 * Tests for on-screen controls: two joysticks steering a character, a rate-us dialog, a texture
 * inset scaled to screen size, and right-click screenshots. Input is fed by setting the engine's
 * mouse or touch state and stepping frames. Mouse turns a point on the z = 0 world plane into
 * screen coordinates through the test camera.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GuiTests : SceneTest {
	/// <summary>
	/// RateUsDialog is made with new, not added as a component, so this host forwards the engine's
	/// OnGUI calls to it.
	/// </summary>
	class DialogHost : MonoBehaviour {
		public RateUsDialog dialog;
		void OnGUI() { dialog.OnGUI(); }
	}

	static void Mouse(Camera cam, float x, float y, bool held = true) {
		Engine.mousePosition = cam.WorldToScreenPoint(new Vector3(x, y, 0));
		Engine.mouseHeld[0] = held;
		Engine.Step();
	}

	[Fact]
	public void J11_SticksDragWithinRadiusAndSteerTheCharacter() {
		Camera cam = Cam("Main Camera", new Vector3(0, 0, -10), "MainCamera");
		JoyStick stick = Box("Stick", new Vector3(-2, 0, 0), 1).AddComponent<JoyStick>();
		JoyStickcontrolll knob = Box("Knob", new Vector3(2, 0, 0), 1, "JoyTouch").AddComponent<JoyStickcontrolll>();
		stick.cameraObject = knob.cameraObject = cam.gameObject;
		GameObject man = Make("Man", new Vector3(100, 0, 0));
		GameObject wall = Box("Wall", new Vector3(95, 2, 4), 2, "Hurdle");
		Box("Ground", new Vector3(100, -101, 0), 200);
		JoyStickCharacter walker = man.AddComponent<JoyStickCharacter>();
		walker.moveJoystickObject = stick.gameObject;
		Assert.True(walker.CheckRaycasting());
		// A mouse drag on the stick moves it by half the drag, so 1 unit gives 0.5, capped at 1.5
		// for a 10-unit drag. The knob stays at zero.
		Mouse(cam, -2, 0);
		Mouse(cam, -2, 1);
		Assert.Equal(0.5f, stick.GetPosition().y, 3);
		Assert.Equal(Vector3.zero, knob.GetPosition());
		Mouse(cam, -2, 10);
		Assert.Equal(1.5f, stick.GetPosition().y, 3);
		// With the stick pushed forward, the character walks 7 to 8 units along z in a second and
		// stays at height 0.
		Engine.Run(1);
		Assert.InRange(man.transform.position.z, 7, 8);
		Assert.Equal(0, man.transform.position.y, 3);
		wall.transform.position = man.transform.position + new Vector3(-5, 2, 4);
		Assert.True(walker.CheckRaycasting());
		// Moving the held pointer to (8,0) must turn the character to about 90 degrees of yaw.
		Mouse(cam, 8, 0);
		Engine.Run(1);
		Assert.InRange(man.transform.eulerAngles.y, 85, 95);
		Vector3 at = man.transform.position;
		// Pulling down to (-2,-10) moves the character back 3.5 to 4 units in 0.5 s, measured
		// along its facing.
		Mouse(cam, -2, -10);
		Engine.Run(0.5f);
		Assert.InRange(Vector3.Dot(man.transform.position - at, man.transform.forward), -4, -3.5f);
		Mouse(cam, -2, -10, false);
		Assert.Equal(Vector3.zero, stick.GetPosition());
		Assert.Equal(Vector3.zero, knob.GetPosition());
		// On Android the controls read touches. Dragging the knob 2 units up gives 2/3, the same 2
		// units on the stick give 1, and ending the touch resets both.
		Engine.SetPlatform(RuntimePlatform.Android);
		Vector3 on = cam.WorldToScreenPoint(knob.transform.position), up = cam.WorldToScreenPoint(new Vector3(2, 2, 0));
		Touch(on.x, on.y, TouchPhase.Began);
		Touch(up.x, up.y, TouchPhase.Moved);
		Assert.Equal(2 / 3f, knob.GetPosition().y, 3);
		Assert.Equal(Vector3.zero, stick.GetPosition());
		Touch(0, 0, TouchPhase.Ended);
		Assert.Equal(Vector3.zero, knob.GetPosition());
		on = cam.WorldToScreenPoint(stick.transform.position);
		Touch(on.x, on.y, TouchPhase.Began);
		Touch(on.x, up.y, TouchPhase.Moved);
		Assert.Equal(1f, stick.GetPosition().y, 3);
		// Placed near the ground's far edge, the character must start dropping within 0.5 s.
		man.transform.position = new Vector3(199, 0, 0);
		Engine.Run(0.5f);
		Assert.InRange(man.transform.position.y, -0.5f, -0.1f);
	}

	[Fact]
	public void J27_RateUsDialogCentredAndButtonsRaiseEvents() {
		Engine.SetScreen(1600, 960);
		RateUsDialog dialog = new RateUsDialog();
		// On 1600x960 the dialog is 1120x600 with margins of 240 and 180: 240+1120+240 = 1600 and
		// 180+600+180 = 960, so it is centred.
		Assert.Equal(new Rect(240, 180, 1120, 600), typeof(RateUsDialog).GetField("rect", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
		int sure = 0, later = 0;
		dialog.RateUs_Button_Sure_OnClick += () => sure++;
		dialog.RateUs_Button_Later_OnClick += () => later++;
		Make("Host").AddComponent<DialogHost>().dialog = dialog;
		// Clicks made before Show raise no event.
		Click(500, 310);
		Assert.Equal(0, sure);
		dialog.Show();
		Click(500, 310);
		Assert.Equal(1, sure);
		Click(1000, 310);
		Assert.Equal(1, later);
		// A click at the centre raises neither event, so the total stays at 2.
		Click(800, 500);
		Assert.Equal(2, sure + later);
	}

	[Fact]
	public void J28_InsetScaledToScreen() {
		Engine.SetScreen(1600, 720);
		GameObject go = Make("Button");
		go.AddComponent<GUITexture>().pixelInset = new Rect(10, 20, 100, 50);
		go.AddComponent<MultiresolutionObject>();
		// The inset is scaled by 2 across and 1.5 up, so 10 becomes 20, 100 becomes 200, 20
		// becomes 30 and 50 becomes 75.
		Engine.Step();
		Assert.Equal(new Rect(20, 30, 200, 75), go.GetComponent<GUITexture>().pixelInset);
	}

	[Fact]
	public void J29_RightClickSavesNumberedShotsAcrossRuns() {
		string folder = Directory.CreateTempSubdirectory().FullName;
		Engine.SetDataPath(folder);
		// Two runs of two right-click press-and-release pairs must give 1.png to 4.png and no
		// 5.png. The second run therefore has to continue the numbering rather than reuse 1 and 2.
		for (int run = 0; run < 2; run++) {
			Engine.SetPrefsFile(PlayerPrefs.file);
			Engine.Load("Test");
			Make("Shooter").AddComponent<ScreenShotScript>();
			Engine.Step();
			for (int i = 0; i < 2; i++) {
				Engine.mouseHeld[1] = true;
				Engine.Step();
				Engine.mouseHeld[1] = false;
				Engine.Step();
			}
		}
		for (int n = 1; n <= 4; n++) Assert.True(File.Exists(Path.Combine(folder, n + ".png")));
		Assert.False(File.Exists(Path.Combine(folder, "5.png")));
	}
}
