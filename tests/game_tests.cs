/*
 * Drives the game one frame at a time through Host: it loads scenes, injects taps, tilt, finger,
 * drag, back presses and trigger messages, then checks the game's statics, PlayerPrefs and what
 * Host recorded as drawn. The helpers build on each other: frames steps, until steps with a cap,
 * tap reads the last drawing and then steps, and play reaches play_scean through car select.
 * Because tap and drew read Host.drawn, every check looks at whichever frame was stepped last.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's statics and the scripts' statics are shared: one test at a time
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// One test a job, through the example's scenes and the stand-in's frames and input
public class game_tests {
	/// <summary>
	/// xUnit builds a new instance for each fact, so game.start runs before every test body.
	/// </summary>
	public game_tests () {
		game.start ();
	}

	/// <summary>
	/// A zero or negative count steps nothing.
	/// </summary>
	static void frames (int n) {
		for (; n > 0; n--)
			Host.Step ();
	}

	// Steps frames until done, for at most a minute of game time, and tells how many it took
	static int until (Func<bool> done) {
		int n = 0;
		// done is checked before each step, so a condition that already holds returns 0 without
		// stepping; one that turns true after 120 steps returns 120.
		for (; n < 3600 && !done (); n++)
			Host.Step ();
		// Reaching the cap fails the test here, so callers can rely on done having held.
		Assert.True (n < 3600);
		return n;
	}

	/// <summary>
	/// Matches the text exactly, so "1" does not match "Points 1".
	/// </summary>
	static bool drew (string text) => Host.drawn.Any (d => d.text == text);

	// Taps what the last frame drew under that name: a frame takes the tap, the next shows its effect
	static void tap (string texture) {
		// Last throws when nothing of that name was drawn, so tapping a button the frame did not
		// show fails the test.
		Rect r = Host.drawn.Last (d => d.text == texture).rect;
		// Aims at the rect's centre: x 100, width 60, y 20, height 40 gives (130, 40).
		Host.tap = new Vector2 (r.x + r.width / 2, r.y + r.height / 2);
		frames (2);
	}

	static void load (string scene) {
		game.command ("load " + scene);
		// One frame lets the loaded scene run and draw before the next tap or check.
		frames (1);
	}

	static void play () {
		// The car that plays is whichever one car select restores on load.
		load ("car_select_scean");
		tap ("play");
	}

	static GameObject find (string name) => GameObject.Find (name);
	static GameObject cam => find ("Camera");
	/// <summary>
	/// Looked up on every use, so after a restart it refers to the new car1.
	/// </summary>
	static carcontroll player => find ("car1").GetComponent<carcontroll> ();
	/// <summary>
	/// Each object in Host.objects that carries run, kept in list order; first_traffic takes the
	/// first of them.
	/// </summary>
	static run[] traffic => Host.objects.Select (g => g.GetComponent<run> ()).Where (r => r != null).ToArray ();

	static GameObject first_traffic () {
		until (() => traffic.Length > 0);
		return traffic[0].gameObject;
	}

	/// <summary>
	/// Hands the message name, the named object and the other object to Host.Trigger.
	/// </summary>
	static void trigger (string message, string obj, GameObject other) => Host.Trigger (message, find (obj), other);

	// Crashes into a traffic car and waits for the finish scene
	static void crash_to_finish () {
		trigger ("OnTriggerEnter", "car1", first_traffic ());
		until (() => Application.loadedLevelName == "finish_scean");
		// The extra frame lets the finish scene draw before its texts are checked.
		frames (1);
	}

	[Fact]
	public void main_menu_shows_the_banner_and_one_interstitial () {
		int requests = 0;
		// Counts InterstitialLoaded events over ten frames; exactly one is expected.
		AdMobPlugin.InterstitialLoaded += () => requests++;
		frames (10);
		Assert.True (Menu.admob.bannerShown);
		Assert.True (Menu.admob.interstitialShown);
		Assert.Equal (1, requests);
	}

	[Fact]
	public void car_select_wraps_follows_the_car_and_restores_the_choice () {
		// Marking car 2 as owned lets the later play on car 2 start.
		PlayerPrefs.SetInt ("car2_h", 1);
		load ("car_select_scean");
		tap ("prv");
		// prv from car 1 wraps to car 5, and the camera's x follows it.
		Assert.Equal (5, car_select_scean_script.car_select_count);
		Assert.Equal (find ("car5").transform.position.x, cam.transform.position.x);
		tap ("next");
		// next from car 5 wraps back to 1.
		Assert.Equal (1, car_select_scean_script.car_select_count);
		tap ("next");
		tap ("play");
		// as after a restart of the game
		car_select_scean_script.car_select_count = 1;
		load ("car_select_scean");
		// The scene restores 2 on load rather than keeping the static's 1.
		Assert.Equal (2, car_select_scean_script.car_select_count);
	}

	[Fact]
	public void a_locked_car_is_bought_with_1500 () {
		load ("car_select_scean");
		tap ("next");
		// Car 2 with no money shows its lock and price but no buy button.
		Assert.True (drew ("lock_tx") && drew ("$1500"));
		Assert.False (drew ("buy"));
		// Exactly 1500 is enough: buying sets car2_h to 1 and leaves t_money at 0.
		PlayerPrefs.SetFloat ("t_money", 1500);
		load ("car_select_scean");
		tap ("next");
		tap ("buy");
		Assert.Equal (1, PlayerPrefs.GetInt ("car2_h"));
		Assert.Equal (0, PlayerPrefs.GetFloat ("t_money"));
		Assert.True (drew ("play"));
		Assert.False (drew ("lock_tx"));
	}

	[Fact]
	public void play_starts_only_an_owned_car () {
		load ("car_select_scean");
		tap ("next");
		Assert.False (drew ("play"));
		// A locked car shows three buttons and no play button.
		Assert.Equal (3, Host.drawn.Count (d => d.kind == "button"));
		tap ("prv");
		tap ("play");
		Assert.Equal ("play_scean", Application.loadedLevelName);
		// Starting play saves the choice as car_select_count and hides the banner.
		Assert.Equal (1, PlayerPrefs.GetInt ("car_select_count"));
		Assert.False (Menu.admob.bannerShown);
	}

	[Fact]
	public void back_returns_to_the_main_menu () {
		load ("car_select_scean");
		tap ("back");
		Assert.Equal ("main manu scean", Application.loadedLevelName);
		load ("car_select_scean");
		// The back key leads to the same scene as the back button.
		Host.back = true;
		frames (1);
		Assert.Equal ("main manu scean", Application.loadedLevelName);
	}

	[Fact]
	public void the_turntable_turns_the_car_and_a_drag_turns_it_back () {
		load ("car_select_scean");
		Transform car = find ("car1").transform;
		float y = car.eulerAngles.y;
		frames (60);
		// Sixty frames turn the car by 100 degrees; holding a drag of 2 for thirty frames leaves
		// it at y + 50, 50 degrees short of that.
		Assert.Equal (y + 100, car.eulerAngles.y, 1);
		Host.finger = true;
		Host.drag = 2;
		frames (30);
		Assert.Equal (y + 50, car.eulerAngles.y, 1);
	}

	[Fact]
	public void the_chase_camera_turns_on_the_chosen_car_and_sits_behind_it () {
		play ();
		Assert.True (find ("car1").activeSelf);
		// Null only if all four other cars are gone.
		Assert.Null (find ("car2") ?? find ("car3") ?? find ("car4") ?? find ("car5"));
		frames (120);
		Vector3 car = find ("car1").transform.position, eye = cam.transform.position;
		// After two seconds the camera sits 4 to 8 units behind the car and more than 2 above it.
		Assert.InRange (car.z - eye.z, 4, 8);
		Assert.True (eye.y > car.y + 2);
	}

	[Fact]
	public void the_car_speeds_up_to_150_steers_by_tilt_and_the_engine_follows () {
		play ();
		frames (120);
		Assert.InRange (carcontroll.currentspeed, 20, 149);
		// Pitch is speed over 150, so at 150 it is 1 and the rear wheels get no torque.
		Assert.Equal (carcontroll.currentspeed / 150, carcontroll.eng_source.pitch);
		until (() => carcontroll.currentspeed >= 150);
		frames (60);
		Assert.Equal (150, carcontroll.currentspeed);
		Assert.Equal (0, player.wheel_rl.motorTorque + player.wheel_rr.motorTorque);
		Assert.Equal (1, carcontroll.eng_source.pitch);
		Host.tilt = 0.2f;
		frames (1);
		// Positive tilt steers both front wheels equally to positive angles; negative tilt steers
		// them negative.
		Assert.True (player.wheel_fl.steerAngle > 0);
		Assert.Equal (player.wheel_fl.steerAngle, player.wheel_fr.steerAngle);
		Host.tilt = -0.2f;
		frames (1);
		Assert.True (player.wheel_fr.steerAngle < 0);
	}

	[Fact]
	public void nitro_boosts_while_held_and_the_bar_lasts () {
		PlayerPrefs.SetFloat ("barDisplay", 0.1f);
		play ();
		Host.finger = true;
		frames (10);
		// Holding a finger raises topspeed above 150, drains the bar, unmutes the boost sound and
		// draws speed_bg_tx.
		Assert.True (carcontroll.topspeed > 150);
		Assert.True (NosTankHud.barDisplay < 0.1f);
		Assert.False (carcontroll.nos_source.mute);
		Assert.True (drew ("speed_bg_tx"));
		Assert.True (follow.distance > 6);
		Host.finger = false;
		frames (1);
		Assert.True (carcontroll.nos_source.mute);
		Host.finger = true;
		// Once the bar is at or below 0.085, holding on no longer changes topspeed, and the boost
		// stays muted and hidden.
		until (() => NosTankHud.barDisplay <= 0.085f);
		frames (1);
		float top = carcontroll.topspeed;
		frames (30);
		Assert.Equal (top, carcontroll.topspeed);
		Assert.True (carcontroll.nos_source.mute);
		Assert.False (drew ("speed_bg_tx"));
	}

	[Fact]
	public void traffic_spawns_ahead_on_the_road_at_a_shrinking_interval () {
		play ();
		GameObject car = first_traffic ();
		Assert.Equal (37.1919f, car.transform.position.y);
		Assert.InRange (car.transform.position.x, 26, 40);
		Assert.True (car.transform.position.z > cam.transform.position.z + 90);
		// a point shortens the wait after the one under way
		trigger ("OnTriggerExit", "Count collider", car);
		// The spawn wait already under way is still 120 frames; the one after it is 108, 10
		// percent shorter.
		Assert.Equal (120, until (() => traffic.Length > 1));
		Assert.Equal (108, until (() => traffic.Length > 2));
	}

	[Fact]
	public void traffic_drives_signals_brakes_and_leaves () {
		play ();
		bool signalled = false;
		int top = 0;
		until (() => {
			foreach (run r in traffic) {
				bool right = r.right_indecator.GetComponent<Light> ().enabled, left = r.left_indecator.GetComponent<Light> ().enabled;
				if (right || left) {
					// The lit indicator matches the front wheel's steer: 1 for right, -1 for left.
					Assert.Equal (right ? 1 : -1, r.wheel_fl.steerAngle);
					signalled = true;
				}
				// No car passes 81; the loop ends once some car has signalled and top speed has
				// been counted more than 60 times across cars and frames.
				Assert.True (r.currentspeed <= 81);
				if (r.currentspeed >= 80)
					top++;
			}
			return signalled && top > 60;
		});
		run car = traffic.Last ();
		until (() => car.currentspeed > 10);
		// Entering brake_zone brings a moving traffic car to a stop.
		Host.Trigger ("OnTriggerEnter", car.gameObject, find ("brake_zone"));
		until (() => car.currentspeed == 0);
		float z = 0;
		until (() => {
			if (!Host.objects.Contains (car.gameObject))
				return true;
			z = car.transform.position.z;
			return false;
		});
		// The last position seen before removal lies 70 to 72 units behind the camera.
		Assert.InRange (cam.transform.position.z - z, 70, 72);
	}

	[Fact]
	public void a_passed_car_scores_until_the_crash () {
		play ();
		GameObject car = first_traffic ();
		trigger ("OnTriggerExit", "Count collider", car);
		frames (1);
		// One point gives topspeed 165, create_car.time 1.8 and a bar between 0.11 and 0.12, and
		// draws the score.
		Assert.Equal (1, carcontroll.point);
		Assert.Equal (165, carcontroll.topspeed);
		Assert.Equal (1.8f, create_car.time, 3);
		Assert.InRange (NosTankHud.barDisplay, 0.11f, 0.12f);
		Assert.True (drew ("1"));
		// After the crash, a further pass adds no point.
		trigger ("OnTriggerEnter", "car1", car);
		trigger ("OnTriggerExit", "Count collider", car);
		Assert.Equal (1, carcontroll.point);
	}

	[Fact]
	public void pause_resume_restart_and_menu () {
		play ();
		frames (60);
		tap ("pause");
		// Pausing stops time, so the travelled distance stays put and the banner shows until
		// resume.
		Assert.Equal (0, Time.timeScale);
		// the car stands still, and the distance with it
		float trav = finish_menu.trav;
		frames (60);
		Assert.Equal (trav, finish_menu.trav);
		Assert.True (drew ("pause_bg") && drew ("resume"));
		Assert.True (Menu.admob.bannerShown);
		tap ("resume");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Menu.admob.bannerShown);
		Assert.False (drew ("pause_bg"));
		tap ("pause");
		GameObject car = find ("car1");
		tap ("restart");
		// Restart builds a new car1 and runs at normal speed.
		Assert.NotSame (car, find ("car1"));
		Assert.Equal (1, Time.timeScale);
		tap ("pause");
		tap ("go_menu");
		Assert.Equal ("car_select_scean", Application.loadedLevelName);
		tap ("play");
		Host.back = true;
		frames (2);
		// The first back press in play pauses; the second resumes and disables pause_gui.
		Assert.Equal (0, Time.timeScale);
		Host.back = true;
		frames (1);
		Assert.Equal (1, Time.timeScale);
		Assert.False (cam.GetComponent<pause_gui> ().enabled);
	}

	[Fact]
	public void the_tutorial_shows_for_3_seconds_on_the_first_play () {
		play ();
		Assert.True (drew ("t_bg"));
		// About 180 frames: the tutorial is still drawn at 170 and gone by 190, and a reload does
		// not show it again.
		frames (170);
		Assert.True (drew ("t_bg"));
		frames (20);
		Assert.False (drew ("t_bg"));
		load ("play_scean");
		Assert.False (drew ("t_bg"));
	}

	[Fact]
	public void a_city_block_500_behind_jumps_ahead () {
		play ();
		Transform city1 = find ("city1").transform;
		until (() => cam.transform.position.z > 500);
		// Passing z 500 leaves city1 in place for that frame; the next frame moves it ahead.
		Assert.Equal (0, city1.position.z);
		frames (1);
		Assert.Equal (1297, city1.position.z);
	}

	[Fact]
	public void a_crash_stops_play_and_fades_to_the_finish () {
		play ();
		trigger ("OnTriggerEnter", "car1", find ("brake_zone"));
		// brake_zone does not stop play, colider does, and a reload clears Tork.stop.
		Assert.False (Tork.stop);
		trigger ("OnTriggerEnter", "car1", find ("colider"));
		Assert.True (Tork.stop);
		load ("play_scean");
		Assert.False (Tork.stop);
		// past the tutorial, whose waits turn the spawner on again
		frames (400);
		Vector3 turn = find ("car1").transform.eulerAngles;
		trigger ("OnTriggerEnter", "car1", first_traffic ());
		// A crash with traffic plays the crack sound, turns the car the next frame, disables the
		// play scripts and saves the bar.
		Assert.True (Tork.stop && Tork.Crack_source.isPlaying);
		frames (1);
		Assert.NotEqual (turn, find ("car1").transform.eulerAngles);
		Assert.False (cam.GetComponent<Play_scean_script> ().enabled || cam.GetComponent<NosTankHud> ().enabled);
		Assert.False (find ("create_other_car").GetComponent<create_car> ().enabled || find ("Count collider").GetComponent<Point_count> ().enabled);
		Assert.Equal (NosTankHud.barDisplay, PlayerPrefs.GetFloat ("barDisplay"));
		// Order of the ending: the car stops, then Fader appears, then the finish scene loads.
		until (() => carcontroll.currentspeed == 0);
		until (() => find ("Fader") != null);
		until (() => Application.loadedLevelName == "finish_scean");
	}

	[Fact]
	public void the_finish_shows_the_run_and_pays_for_its_points () {
		PlayerPrefs.SetFloat ("t_money", 100);
		play ();
		frames (300);
		trigger ("OnTriggerExit", "Count collider", first_traffic ());
		// Both passes count, whether or not first_traffic returns the same car.
		trigger ("OnTriggerExit", "Count collider", first_traffic ());
		float trav = finish_menu.trav;
		crash_to_finish ();
		Assert.True (drew ("Points 2"));
		Assert.Contains (Host.drawn, d => d.text.StartsWith ("Distance ") && finish_menu.trav > trav);
		// Two points lift t_money from 100 to 120.
		Assert.Equal (120, PlayerPrefs.GetFloat ("t_money"));
		Host.back = true;
		frames (1);
		Assert.Equal ("car_select_scean", Application.loadedLevelName);
	}

	[Fact]
	public void the_nitro_bar_is_carried_to_the_next_run () {
		PlayerPrefs.SetFloat ("barDisplay", 0.3f);
		play ();
		Host.finger = true;
		frames (60);
		Host.finger = false;
		tap ("pause");
		float bar = NosTankHud.barDisplay;
		tap ("restart");
		// Restart keeps the drained bar rather than resetting it.
		Assert.Equal (bar, NosTankHud.barDisplay);
		Host.finger = true;
		frames (30);
		Host.finger = false;
		crash_to_finish ();
		bar = NosTankHud.barDisplay;
		Host.back = true;
		frames (1);
		play ();
		// The bar saved at the crash is the one the next run starts with.
		Assert.Equal (bar, NosTankHud.barDisplay);
	}
}
