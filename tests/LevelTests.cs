/*
 * A level as the start program builds it: the vehicle's flight and landing, driving, the camera,
 * parking, crashing and the pause screen.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from Play's fresh engine, then drives a level through taps, presses, keys and
/// waits, and asserts on the vehicle, the camera and the scene that loads next.
/// </summary>
public class LevelTests : Play
{
	/// <summary>
	/// Scene names in load order, appended by the Engine.onSceneLoaded hook; it starts empty for
	/// every test instance.
	/// </summary>
	List<string> loaded = new List<string>();

	public LevelTests()
	{
		// The base constructor runs first, so this hook is installed after Engine.Reset and is not
		// cleared by it.
		Engine.onSceneLoaded = loaded.Add;
		// These are statics, which outlive a test instance, so they are set back here before each
		// test reads them.
		selectedBikeData.selectedbike = null;
		mute.mute1 = false;
	}

	/// <summary>
	/// Looked up again on every use, so after a second level is loaded it returns the vehicle of
	/// that level.
	/// </summary>
	static JControlledCar Car { get { return Engine.Named("flight51(Clone)").GetComponent<JControlledCar>(); } }
	static Vector3 At(string name) { return Engine.Named(name).transform.position; }

	/// <summary>Loads a level and taps the full-screen overlay, which lands the vehicle at once.</summary>
	static void Land(string level = "LEVEL1")
	{
		// One frame lets the level run before the tap on the "tap" object, and one more lets the
		// tap take effect.
		Engine.LoadScene(level);
		Engine.Frames(1);
		Tap("tap");
		Engine.Frames(1);
	}

	/// <summary>
	/// Puts the car halfway between the two zone markers; with front at z = 10 and back at z = 0 it
	/// ends at z = 5, inside both.
	/// </summary>
	static void Park() { Car.transform.position = (At("front") + At("back")) / 2; }

	[Fact]
	public void VehicleFliesFromPlayerposToW4ThenLandsWithControlsAndTimer()
	{
		Engine.LoadScene("LEVEL1");
		Assert.Equal(At("Playerpos"), Car.transform.position);
		Engine.Frames(1);
		// While flying, gravity is off, the controls are hidden and no text, such as the timer, is
		// drawn.
		Assert.False(Car.rigidbody.useGravity);
		Assert.False(multitouch.controls.active);
		Assert.DoesNotContain(Engine.drawn, d => d.text != null);
		Engine.Wait(1);
		Assert.Equal(0.6f, At("helpPop").y, 3);
		Engine.Wait(0.1f); // the last leg keeps its speed for 1.5 s before slowing
		// At 1.1 s the flight has reached w4.
		Assert.Equal(At("w4"), Car.transform.position);
		Engine.Wait(5);
		// Five seconds on it is still there, now with gravity, controls and the steering hint
		// enabled.
		Assert.Equal(At("w4"), Car.transform.position);
		Assert.True(Car.rigidbody.useGravity);
		Assert.True(multitouch.controls.active);
		Assert.True(steerworking.Shownow);
		Engine.Wait(1);
		// The timer shows minutes and seconds as two digits each, such as 00:06.
		Assert.Contains(Engine.drawn, d => d.text != null && Regex.IsMatch(d.text, @"^00:\d\d$"));
		Assert.Contains(Engine.drawn, d => d.texture != null && d.texture.name == "camera");
	}

	[Fact]
	public void NightLevelsUseNightIconsAndTheSpotlight()
	{
		// LEVEL3 uses the night pause icon and an active spotlight; LEVEL2, loaded in the same
		// test, uses the day icon and no spotlight.
		Land("LEVEL3");
		Assert.Equal(At("w4"), Car.transform.position);
		Assert.Equal("pausenight", Engine.Named("pause").guiTexture.texture.name);
		Assert.True(Engine.Named("Spotlight").active);
		Land("LEVEL2");
		Assert.Equal("pause1", Engine.Named("pause").guiTexture.texture.name);
		Assert.False(Engine.Named("Spotlight").active);
	}

	[Fact]
	public void PedalsSteeringWheelGearKnobAndKeysDriveTheWheels()
	{
		Land();
		JControlledCar car = Car;
		// Press returns a finger id, kept to release the same touch later.
		int finger = Engine.Press(Engine.ScreenPoint(Engine.Named("accelerator")));
		Engine.Frames(2);
		// The accelerator sets drag 0.5 and puts motor torque on the rear wheels only.
		Assert.Equal(0.5f, car.rigidbody.drag);
		Assert.All(car.wheels, w => Assert.Equal(!w.front, w.col.motorTorque != 0));
		Engine.Release(finger);
		finger = Engine.Press(Engine.ScreenPoint(Engine.Named("brake")));
		Engine.Frames(2);
		// The brake raises drag to 2 and applies brake torque on every wheel.
		Assert.Equal(2f, car.rigidbody.drag);
		Assert.All(car.wheels, w => Assert.True(w.col.brakeTorque > 0));
		Engine.Release(finger);
		// The wheel's centre is at (222, 218) on the screen: from straight above it to its right is 90°.
		finger = Engine.Press(new Vector2(222, 330));
		Engine.Frames(1);
		Engine.Drag(finger, new Vector2(330, 218));
		Engine.Frames(1);
		Assert.Equal(-80f, steerworking.wheelAngle);
		Assert.All(car.wheels.Where(w => w.front), w => Assert.Equal(30f, w.col.steerAngle));
		Engine.Release(finger);
		// After release the wheel springs back: one frame and 0.2 s bring it from -80 to -36.
		Engine.Frames(1);
		Engine.Wait(0.2f);
		Assert.Equal(-36f, steerworking.wheelAngle, 2);
		// The first object with a changetexture component supplies the gear knob's track; the
		// drags are made from its centre.
		Rect track = Engine.Objects().Select(o => o.GetComponent<changetexture>()).First(c => c != null).gearset.GetScreenRect();
		finger = Engine.Press(track.center);
		Engine.Frames(1);
		Engine.Drag(finger, track.center - new Vector2(0, 10));
		Engine.Frames(1);
		// A 10-pixel drag one way sets swipegear, and the same drag the other way clears it.
		Assert.True(changetexture.swipegear);
		Engine.Drag(finger, track.center + new Vector2(0, 10));
		Engine.Frames(1);
		Assert.False(changetexture.swipegear);
		Engine.Release(finger);
		// "g" switches to manual, after which page up and page down move the gear by exactly one.
		Engine.Key("g");
		Engine.Frames(1);
		Assert.False(car.automatic);
		int gear = car.CurrentGear;
		Engine.Key("page up");
		Engine.Frames(1);
		Assert.Equal(gear + 1, car.CurrentGear);
		Engine.Key("page down");
		Engine.Frames(1);
		Assert.Equal(gear, car.CurrentGear);
		JWheelType[] drives = new JWheelType[3];
		// Each "t" steps the wheel drive; three presses are recorded as Front, All, Back.
		for (int i = 0; i < 3; i++)
		{
			Engine.Key("t");
			Engine.Frames(1);
			drives[i] = car.wheelDrive;
		}
		Assert.Equal(new[] { JWheelType.Front, JWheelType.All, JWheelType.Back }, drives);
	}

	[Fact]
	public void GearsStayInBoundsAndTheAutomaticShiftsOnMotorRpm()
	{
		Land();
		JControlledCar car = Car;
		Engine.Key("g");
		// Eight presses each way; the gear is expected to stop at 0 and at the last index of
		// gearRatios rather than go past them.
		for (int i = 0; i < 8; i++)
		{
			Engine.Key("page down");
			Engine.Frames(1);
		}
		Assert.Equal(0, car.CurrentGear);
		for (int i = 0; i < 8; i++)
		{
			Engine.Key("page up");
			Engine.Frames(1);
		}
		Assert.Equal(car.gearRatios.Length - 1, car.CurrentGear);
		// A second "g" returns to automatic, which settles on gear 1 within 10 frames while
		// standing still.
		Engine.Key("g");
		Engine.Frames(10);
		Assert.Equal(1, car.CurrentGear);
		changetexture.swipegear = true;
		// Forcing every wheel to 300 rpm puts the motor between 1500 and 2700 rpm, where the
		// automatic is expected in gear 2.
		foreach (WheelData w in car.wheels) w.col.rpm = 300;
		Engine.Press(Engine.ScreenPoint(Engine.Named("accelerator")));
		Engine.Frames(5);
		Assert.True(car.MotorRPM > 1500 && car.MotorRPM < 2700);
		Assert.Equal(2, car.CurrentGear);
	}

	[Fact]
	public void CameraButtonCyclesCockpitOrbitAndHighOrbit()
	{
		Land();
		Engine.Frames(1);
		Assert.Equal(4, JControlledCar.camview);
		Vector2 button = new Vector2(78, 670);
		int[] views = new int[4];
		for (int i = 0; i < 4; i++)
		{
			Engine.Tap(button);
			Engine.Frames(1);
			views[i] = JControlledCar.camview;
			// View 2 is the cockpit: a 70° field of view, the driver shown and the camera at
			// Driverposition.
			if (views[i] == 2)
			{
				Camera cam = Camera.main;
				Assert.Equal(70f, cam.fieldOfView);
				Assert.True(Engine.Named("driver").active);
				Assert.Equal(At("Driverposition"), cam.transform.position);
			}
			// In view 3, holding the orbit button for 5 frames raises the angle by 5, one degree a
			// frame.
			if (views[i] == 3)
			{
				float angle = newsmoothfollow.angle;
				int finger = Engine.Press(new Vector2(288, 663));
				Engine.Frames(5);
				Engine.Release(finger);
				Engine.Frames(1);
				Assert.Equal(angle + 5, newsmoothfollow.angle);
			}
		}
		// Starting from view 4, four taps give 2, 3, 4 and back to 2.
		Assert.Equal(new[] { 2, 3, 4, 2 }, views);
	}

	[Fact]
	public void ParkingInBothZonesCompletesTheLevel()
	{
		Land();
		Park();
		Engine.Frames(2);
		// Standing in both zones hides the controls and switches the camera to view 3.
		Assert.True(frontcheck.isfront && backcheck.isback);
		Assert.False(multitouch.controls.active);
		Assert.Equal(3, JControlledCar.camview);
		float angle = newsmoothfollow.angle;
		Engine.Frames(10);
		// The orbit turns by itself, one degree a frame: 10 frames add 10.
		Assert.Equal(angle + 10, newsmoothfollow.angle);
		Engine.Wait(6.5f);
		// At 6.5 s the level is still shown; by 7 s levelcomplete has loaded.
		Assert.Equal("LEVEL1", Application.loadedLevelName);
		Engine.Wait(0.5f);
		Assert.Equal("levelcomplete", Application.loadedLevelName);
	}

	[Fact]
	public void ParkingNeedsBothZonesWhichResetWhenALevelLoadsAndLevelTenEndsTheGame()
	{
		Land();
		// Only the front zone is entered, which alone does not complete the level.
		Car.transform.position = At("front");
		Engine.Frames(2);
		Assert.True(frontcheck.isfront);
		Assert.False(backcheck.isback);
		Assert.False(JControlledCar.levelcomplete);
		Land("LEVEL10");
		// Loading a level clears the zone flag set in the previous one.
		Assert.False(frontcheck.isfront);
		Park();
		Engine.Wait(8);
		// Parking in LEVEL10 leads to gamewin rather than levelcomplete within 8 s.
		Assert.Equal("gamewin", Application.loadedLevelName);
	}

	[Fact]
	public void HittingTheObstacleShowsTheBackfireVibratesAndFails()
	{
		Land();
		GameObject backfire = Engine.Named("BackFire");
		Transform car = Car.transform;
		// Moving onto the obstacle shows BackFire at the car's position and calls
		// Handheld.Vibrate, which the runtime records as a log line.
		car.position = At("obstacle");
		Engine.Frames(1);
		Assert.True(backfire.active);
		Assert.Equal(car.position, backfire.transform.position);
		Assert.Contains("Handheld.Vibrate", Engine.logs);
		Engine.Wait(2);
		Assert.Equal("levelfail", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsResumeMuteRetryAndGoHome()
	{
		Land();
		// Each Tap takes effect before it returns, so no Frames call is needed between taps, even
		// with time stopped.
		Tap("pause");
		Assert.True(Engine.Named("pausescreen").active);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, AudioListener.volume);
		Tap("close");
		Assert.False(Engine.Named("pausescreen").active);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
		Tap("pause");
		Tap("mute");
		Assert.True(mute.mute1);
		Tap("close");
		// Muting from the pause screen keeps the volume at 0 after the pause closes.
		Assert.Equal(0f, AudioListener.volume);
		Tap("pause");
		Tap("retry");
		Assert.Equal(1f, Time.timeScale);
		// The first LEVEL1 comes from Land and the second from retry; retry also sets time running
		// again.
		Assert.Equal(new[] { "LEVEL1", "LEVEL1" }, loaded);
		Land();
		Tap("pause");
		Tap("home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
