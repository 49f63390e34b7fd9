// Jobs 14-18 on the empty scene with the few objects the scripts look up.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads Menu as an empty base, builds by hand only the objects the scripts under test
/// look up, then steps frames and checks positions, rotations, logs and drawn items.
/// </summary>
public class PartsTests : Play
{
	public PartsTests() { Engine.LoadScene("Menu"); }

	/// <summary>
	/// Creates an empty named object at (x, y, z) and returns its transform.
	/// </summary>
	static Transform Put(string name, float x = 0, float y = 0, float z = 0)
	{
		Transform t = new GameObject(name).transform;
		t.position = new Vector3(x, y, z);
		return t;
	}

	static T Add<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component, new()
		=> Put(name, x, y, z).gameObject.AddComponent<T>();

	/// <summary>
	/// Passes when v lies within 0.01 of (x, y, z); the failure message shows v.
	/// </summary>
	static void Near(float x, float y, float z, Vector3 v) => Assert.True(Vector3.Distance(new Vector3(x, y, z), v) < 0.01f, "got " + v);

	// rotation is Euler(x, y, z) within about half a degree
	static void Turned(Component c, float x, float y, float z)
	{
		Quaternion a = c.transform.rotation, b = Quaternion.Euler(x, y, z);
		// For unit quaternions the dot product is cos(θ/2) of the angle θ between them, and its
		// absolute value treats q and -q, the same rotation, alike; 0.99999 bounds θ at about
		// 0.0089 rad, near half a degree.
		Assert.True(System.Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w) > 0.99999f, "got " + a.eulerAngles);
	}

	// press, then drag, a frame each
	static int Hold(float x1, float y1, float x2, float y2)
	{
		// Returns the finger id so the caller can keep holding or release it.
		int f = Engine.Press(new Vector2(x1, y1));
		Engine.Frames(1);
		Engine.Drag(f, new Vector2(x2, y2));
		Engine.Frames(1);
		return f;
	}

	static void Swipe(float x1, float y1, float x2, float y2)
	{
		// The extra frame lets the release be handled before the caller checks the result.
		Engine.Release(Hold(x1, y1, x2, y2));
		Engine.Frames(1);
	}

	[Fact]
	public void Gauges_ease_to_their_values_dials_follow_distance_arrow_points_at_finish()
	{
		// Starting at x = -1999 and then moving to 0 makes the car cover 1999 units between the
		// two HandleMotor calls.
		JCar car = Add<JCar>("car", -1999);
		car.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(6, 0, 8); // 36 km/h
		WheelCollider back = Add<WheelCollider>("back");
		back.rpm = 200;
		car.wheels = new[] { new WheelData { col = Add<WheelCollider>("front"), front = true }, new WheelData { col = back } };
		car.ShiftUp(); // gear 2: 200 × 2.1 × 3.5 = 1470 rpm
		car.HandleMotor(0, 0);
		car.transform.position = Vector3.zero;
		car.HandleMotor(0, 0); // 1999 units driven
		car.transform.rotation = Quaternion.Euler(0, 30, 0);
		GameObject manual = new GameObject("manual");
		manual.SetActive(false); // no Awake: it needs a level
		// A JControlledCar in manual mode, read only by the gear-mode display.
		manual.AddComponent<JControlledCar>().automatic = false;

		JDisplaySpeed speed = Add<JDisplaySpeed>("speed");
		speed.car = car;
		speed.dials = new[] { Put("d0"), Put("d1"), Put("d2") };
		JDisplayRPM rpm = Add<JDisplayRPM>("rpm");
		JDisplayGear gear = Add<JDisplayGear>("gear");
		JDisplayDrive drive = Add<JDisplayDrive>("drive");
		rpm.car = gear.car = drive.car = car;
		JDisplayGearMode mode = Add<JDisplayGearMode>("mode");
		mode.car = manual.GetComponent<JControlledCar>();
		JShowDirection arrow = Add<JShowDirection>("arrow");
		arrow.car = car;
		arrow.finish = Add<JFinish>("finish", 10, 3, 10);

		// After one frame each easing needle is a fifth of the way to its final value: -14.4 of
		// -72, 7 of 35, 20.4 of 102, and 0.2 of 1470 × 0.0372 for the rev counter.
		Engine.Frames(1);
		Turned(speed, 0, 43.2f, 0);
		Turned(rpm, 0, 0.2f * 1470 * 0.0372f, 0);
		Turned(gear, -14.4f, 0, 0);
		Turned(mode, 7, 0, 0);
		Turned(drive, 20.4f, 0, 0); // back drive aims at 2 × 51
		Turned(speed.dials[0], -359.64f, 0, 0); // 19|99: a 9 carries the roll
		Turned(speed.dials[1], -71.64f, 0, 0);
		Turned(speed.dials[2], 0, 0, 0);
		Turned(arrow, 0, 15, 0); // finish at 45°, car heading 30°

		// Forty more frames bring every needle to its final value.
		Engine.Frames(40);
		Turned(rpm, 0, 1470 * 0.0372f, 0);
		Turned(gear, -72, 0, 0);
		Turned(mode, 35, 0, 0);
		Turned(drive, 102, 0, 0);
		car.enabled = false; // motor off
		Engine.Frames(40);
		// With the car disabled, the rev counter eases back to 0 within 40 frames.
		Turned(rpm, 0, 0, 0);
	}

	[Fact]
	public void Each_later_spawn_replays_the_span_since_the_last_then_removes_itself()
	{
		JCar car = Add<JCar>("car");
		car.gameObject.AddComponent<Rigidbody>();
		JRecordRoute record = car.gameObject.AddComponent<JRecordRoute>();
		record.car = car;
		GameObject template = new GameObject("ghost");
		// Kept inactive so that only spawned copies play a route back.
		template.SetActive(false);
		template.AddComponent<Rigidbody>();
		JGhostCar original = template.AddComponent<JGhostCar>();
		original.playback = record;
		original.wheels = new WheelData[0];
		JSpawnGhosts spawner = car.gameObject.AddComponent<JSpawnGhosts>();
		spawner.original = original;
		spawner.record = record;
		int x = 0;
		// Moves the car one unit along x per frame, so the stamp recorded on the k-th driven frame
		// is at x = k.
		void Drive(int n) { for (int i = 0; i < n; i++) { car.transform.position = new Vector3(x++, 0, 0); Engine.Frames(1); } }

		// The first spawn only marks the start of a span; no ghost appears.
		spawner.DoSpawn();
		Drive(5); // stamps 0-4 at x = 0-4
		Assert.Null(Engine.Named("ghost(Clone)"));
		spawner.DoSpawn();
		GameObject ghost = Engine.Named("ghost(Clone)");
		Drive(3);
		// A ghost shows its span's first stamp on its first frame and advances one stamp a frame
		// after that: from stamp 0, three frames reach 2 and five reach 4; from stamp 5, three
		// reach 7.
		Near(2, 0, 0, ghost.transform.position); // the car is at 7
		Drive(2);
		Near(4, 0, 0, ghost.transform.position);
		Drive(2);
		// Having played its span to the end, the ghost has removed itself.
		Assert.True(ghost == null);
		spawner.DoSpawn(); // from stamp 5, the last span's end
		ghost = Engine.Named("ghost(Clone)");
		Near(5, 0, 0, ghost.transform.position);
		Drive(3);
		Near(7, 0, 0, ghost.transform.position);
	}

	[Fact]
	public void Car_helpers_right_teleport_align_wheel_log_sparks()
	{
		JFlipBack flip = Add<JFlipBack>("car", 1, 2, 3);
		Rigidbody body = flip.gameObject.AddComponent<Rigidbody>();
		body.velocity = new Vector3(5, 0, 0);
		flip.transform.rotation = Quaternion.Euler(30, 50, 170);
		// "r" lifts the car by 1, zeroes its velocity and keeps only the 50° heading of its
		// rotation.
		Engine.Key("r");
		Engine.Frames(1);
		Near(1, 3, 3, flip.transform.position);
		Near(0, 0, 0, body.velocity);
		Turned(flip, 0, 50, 0);

		JTeleport teleport = Add<JTeleport>("teleport", 100);
		teleport.gameObject.AddComponent<Collider>().isTrigger = true;
		teleport.dest = Put("dest", 120, 9, 40);
		flip.gameObject.AddComponent<Collider>();
		// Overlapping the trigger at x = 100 sends the car to dest's x and z; the expected height
		// is 0.5.
		flip.transform.position = new Vector3(100.5f, 0.4f, 0);
		Engine.Frames(1);
		Near(120, 0.5f, 40, flip.transform.position);

		WheelCollider col = Add<WheelCollider>("col", 50, 1.2f);
		col.rpm = 100; // 100 × 6 × 0.02 = 12° a frame
		wheelalign wheel = Add<wheelalign>("wheel");
		wheel.corresponding = col;
		Collider ground = Add<Collider>("ground", 50); // top 0.7 below the wheel
		Engine.Frames(1);
		Near(50, 1, 0, wheel.transform.position);
		Turned(wheel, 12, 0, 0);
		// With the ground far below, the wheel hangs 0.3 below its collider, 1.2 - 0.3 = 0.9,
		// while still turning 12° a frame.
		ground.transform.position = new Vector3(50, -5, 0);
		Engine.Frames(1);
		Near(50, 0.9f, 0, wheel.transform.position); // hangs 0.3 down
		Turned(wheel, 24, 0, 0);

		Transform truck = Put("truck");
		Put("cab").parent = Put("bed").parent = Put("hood").parent = truck;
		spark sparker = Add<spark>("sparker", -50);
		sparker.gameObject.AddComponent<Collider>();
		sparker.gameObject.AddComponent<Rigidbody>();
		Collider wall = Add<Collider>("wall", -60);
		Put("brick").parent = Put("beam").parent = wall.transform;
		// The first frame starts the sparker away from the wall; the move then puts it 0.5 from
		// the wall, and a log named after each of the wall's two children is expected.
		Engine.Frames(1);
		sparker.transform.position = new Vector3(-59.5f, 0, 0);
		Engine.Frames(1);
		Assert.Contains("sparkbrick", Engine.logs);
		Assert.Contains("sparkbeam", Engine.logs);
	}

	[Fact]
	public void Obstacle_holds_waypoint_0_for_5_s_then_follows_and_stops_after_the_last_unless_loop()
	{
		Transform[] points = { Put("w0", 0.5f), Put("w1", 0.5f, 0, 3), Put("w2", 3.5f, 0, 3) };
		wpobstacle stops = Add<wpobstacle>("stops"), loops = Add<wpobstacle>("loops");
		stops.waypoints = loops.waypoints = points;
		loops.loop = true;

		// The obstacle starts at the origin and goes to w0 first; at 4.9 s it is there and still
		// waiting.
		Engine.Wait(4.9f);
		Near(0.5f, 0, 0, stops.transform.position); // reached, still the target
		Engine.Wait(0.9f);
		// At 5.8 s it has left w0 for w1, moving along z at x = 0.5.
		Assert.Equal(0.5f, stops.transform.position.x, 3); // on the way to w1
		Assert.True(stops.transform.position.z > 1);
		Engine.Wait(5);
		// By 10.8 s it has stopped near w2 and disabled itself, while the looping one is still
		// enabled and moving a second later.
		Assert.False(stops.enabled);
		Assert.True(Vector3.Distance(stops.transform.position, points[2].position) < 1.1f);
		Vector3 stopped = stops.transform.position, looping = loops.transform.position;
		Engine.Wait(1);
		Assert.Equal(stopped, stops.transform.position);
		Assert.True(loops.enabled);
		Assert.True(Vector3.Distance(looping, loops.transform.position) > 1);
	}

	[Fact]
	public void Steering_wheel_turns_with_a_drag_inside_and_springs_back()
	{
		// steering.angle is static, so it is reset before the test.
		steering.angle = 0;
		Add<steering>("wheel", 200, 300); // GUI y down: pivot (200, 300)
		int f = Hold(240, 420, 200, 380); // right of the pivot to below it: +90°
		Assert.Equal(90, steering.angle, 2);
		// The drawn wheel rotates by the same angle.
		Assert.Equal(90, Engine.drawn[0].angle, 2);
		Engine.Release(f);
		Engine.Frames(1);
		// One frame after release the wheel is back at 0.1.
		Assert.Equal(0.1f, steering.angle, 4);
		Hold(400, 420, 400, 380); // outside the rect
		// A drag that starts outside the wheel's rect leaves the angle as it was.
		Assert.Equal(0.1f, steering.angle, 4);
	}

	[Fact]
	public void Swipe_knob_moves_past_80_pixels_and_right_and_up_block_the_other_axis()
	{
		GUITexture knob = Add<GUITexture>("knob", 0.5f, 0.5f);
		GameObject pad = Put("pad", 0.1f, 0.1f).gameObject;
		pad.SetActive(false); // swipe's Awake reads gear
		pad.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 200, 200); // x 128-328, y 72-272
		pad.AddComponent<swipe>().gear = knob;
		// Activating now runs swipe's Awake, with gear already set.
		pad.SetActive(true);
		// Swipes inside the pad, then checks the knob's inset x and y to two decimals.
		void Knob(float x1, float y1, float x2, float y2, float x, float y)
		{
			Swipe(x1, y1, x2, y2);
			Assert.Equal(x, knob.pixelInset.x, 2);
			Assert.Equal(y, knob.pixelInset.y, 2);
		}
		float h = 128; // Screen.width / 10

		Knob(150, 150, 210, 150, 0, 0.1f); // 60 pixels: no move
		Knob(150, 150, 250, 150, h, -h / 1.5f); // right
		Knob(200, 100, 200, 200, h, -h / 1.5f); // no up from the right
		Knob(300, 150, 200, 150, -h / 18, -h / 1.5f); // left
		Knob(200, 100, 200, 200, 0, h); // up
		Knob(150, 150, 250, 150, 0, h); // no right from up
		Knob(200, 250, 200, 150, 0, -h / 1.5f); // down
		Knob(150, 150, 250, 150, h, -h / 1.5f); // right again
	}

	[Fact]
	public void Standby_sound_plays_after_12_s_and_at_once_on_skip()
	{
		AudioSource first = Add<standby>("first").gameObject.AddComponent<AudioSource>();
		// The sound starts between 11.9 s and 12.1 s.
		Engine.Wait(11.9f);
		Assert.False(first.isPlaying);
		Engine.Wait(0.2f);
		Assert.True(first.isPlaying);

		AudioSource second = Add<standby>("second").gameObject.AddComponent<AudioSource>();
		Engine.Frames(1);
		Assert.False(second.isPlaying);
		// skip makes the sound start on the next frame; finally resets the static so later tests
		// are not affected, even if this one fails.
		JControlledCar.skip = true;
		try { Engine.Frames(1); }
		finally { JControlledCar.skip = false; }
		Assert.True(second.isPlaying);
	}

	[Fact]
	public void Smooth_camera_eases_to_its_offset_looks_at_the_player_and_shows_the_time()
	{
		Transform player = Put("player", 10);
		// The camera starts at (10, 0, -100), far from where it eases to.
		smooth cam = Add<smooth>("cam", 10, 0, -100);
		cam.player = player;
		Engine.Wait(4.9f);
		// smooth1 is 1.2 during the first five seconds and 6 afterwards.
		Assert.Equal(1.2f, cam.smooth1); // low for the first five seconds
		Engine.Wait(20);
		Assert.Equal(6f, cam.smooth1);
		Near(15, 16, 45, cam.transform.position); // the player plus (5, 16, 45)
		Assert.True(Vector3.Distance(cam.transform.forward, (player.position - cam.transform.position).normalized) < 0.01f);
		// At 24.9 s the clock shows whole seconds: 00:24.
		Assert.Equal("00:24", Engine.drawn[0].text);
	}
}
