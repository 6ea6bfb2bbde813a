/*
 * Builds each scene by creating its objects and components and filling the fields that the scripts
 * in src/ read, as a scene file's saved references would. Register's order becomes the level
 * index, so LoadLevel(0) builds main_menu. The builders run while Host is building, so nothing
 * added here gets Awake until Load wakes the active objects afterwards. The play scene's cars are
 * added inactive and stay asleep until SetActive(true) wakes them.
 */
using UnityEngine;

// The game's four scenes in build order, as the engine's scene files would hold them.
// Textures and audio clips are blank placeholders named after the field they fill.
public static class scenes {
	// Cars stand on the road at the height create_car spawns at
	const float road = 37.1919f;

	public static void Register () {
		Host.Register ("main manu scean", main_menu);
		Host.Register ("car_select_scean", car_select);
		Host.Register ("play_scean", play);
		Host.Register ("finish_scean", finish);
	}

	/// <summary>
	/// The GameObject constructor adds the object to Host.objects, so each call puts it straight
	/// into the loaded scene.
	/// </summary>
	static GameObject obj (string name, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject { name = name };
		g.transform.position = new Vector3 (x, y, z);
		return g;
	}

	static Texture2D tex (string name) {
		// A 1x1 texture named after its field, so the drawn list prints which field was drawn.
		return new Texture2D (1, 1) { name = name };
	}

	static AudioClip clip (string name) {
		return new AudioClip { name = name };
	}

	static void main_menu () {
		GameObject menu = obj ("Menu");
		menu.AddComponent<AdMobPlugin> ();
		menu.AddComponent<Menu> ();
	}

	static void car_select () {
		// The camera at (0, 2, -8) carries both the select script and next_pr.
		car_select_scean_script select = obj ("Camera", 0, 2, -8).AddComponent<car_select_scean_script> ();
		select.play = tex ("play");
		select.buy = tex ("buy");
		select.lock_tx = tex ("lock_tx");
		select.font_color = Color.white;
		next_pr next = select.gameObject.AddComponent<next_pr> ();
		next.next = tex ("next");
		next.prv = tex ("prv");
		next.back = tex ("back");
		// Five showroom cars, car1 to car5, at x 0, 10, 20, 30 and 40, each given a rotet.
		for (int i = 1; i <= 5; i++)
			obj ("car" + i, (i - 1) * 10).AddComponent<rotet> ();
	}

	// A car: a body, four wheel colliders, four wheel children and a collider
	static GameObject car (string name, float x, float z, out WheelCollider[] wheels, out Transform[] wheel_trans) {
		// The body is placed at road height, and the wheel objects are placed at the same point.
		GameObject g = obj (name, x, road, z);
		g.AddComponent<Rigidbody> ();
		wheels = new WheelCollider[4];
		wheel_trans = new Transform[4];
		for (int i = 0; i < 4; i++) {
			// All four WheelColliders sit on the body, where Host's Drive sums their torque.
			// Radius 0.4 sets rpm: at speed 10, rpm is 600 / (2π·0.4) ≈ 239.
			wheels[i] = g.AddComponent<WheelCollider> ();
			wheels[i].radius = 0.4f;
			wheel_trans[i] = obj (name + " wheel" + i, x, road, z).transform;
			wheel_trans[i].parent = g.transform;
		}
		// A WheelCollider is a Collider and the wheels come first, so GetComponent<Collider> on a
		// car returns wheel 0, not this one.
		g.AddComponent<Collider> ();
		return g;
	}

	static void play () {
		GameObject cam = obj ("Camera", 33, road + 5, -6);
		GameObject[] cars = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// All five player cars start at the same spot, x 33 and z 0.
			cars[i] = car ("car" + (i + 1), 33, 0, out WheelCollider[] w, out Transform[] t);
			// Inactive, so Load skips waking them and Step sends them nothing.
			cars[i].SetActive (false);
			carcontroll drive = cars[i].AddComponent<carcontroll> ();
			drive.wheel_fl = w[0];
			drive.wheel_fr = w[1];
			drive.wheel_rl = w[2];
			drive.wheel_rr = w[3];
			drive.wheelfl_tran = t[0];
			drive.wheelfr_tran = t[1];
			drive.wheelrl_tran = t[2];
			drive.wheelrr_tran = t[3];
			drive.speed_meter = tex ("speed_meter");
			drive.speed_point = tex ("speed_point");
			drive.nos_sound = clip ("nos_sound");
			drive.eng_sound = clip ("eng_sound");
			cars[i].AddComponent<Tork> ().Crack_sound = clip ("Crack_sound");
		}

		// follow gets every car and its transform, one field per car.
		follow chase = cam.AddComponent<follow> ();
		chase.car1 = cars[0];
		chase.car2 = cars[1];
		chase.car3 = cars[2];
		chase.car4 = cars[3];
		chase.car5 = cars[4];
		chase.target1 = cars[0].transform;
		chase.target2 = cars[1].transform;
		chase.target3 = cars[2].transform;
		chase.target4 = cars[3].transform;
		chase.target5 = cars[4].transform;
		cam.AddComponent<Play_scean_script> ().t_bg = tex ("t_bg");
		NosTankHud hud = cam.AddComponent<NosTankHud> ();
		hud.emptyTex = tex ("emptyTex");
		hud.fullTex = tex ("fullTex");
		hud.tank_roof = tex ("tank_roof");
		hud.pause = tex ("pause");
		pause_gui pause = cam.AddComponent<pause_gui> ();
		// Disabled, so Step sends it no messages. Enabling it after it is awake sends OnEnable.
		pause.enabled = false;
		pause.pause_bg = tex ("pause_bg");
		pause.resume = tex ("resume");
		pause.restart = tex ("restart");
		pause.go_menu = tex ("go_menu");
		background_loop loop = cam.AddComponent<background_loop> ();
		// Two city pieces 648.5 apart along z, both at the cars' x.
		loop.city1 = obj ("city1", 33, road, 0);
		loop.city2 = obj ("city2", 33, road, 648.5f);
		loop.view = cam;
		loop.speed_bg_tx = tex ("speed_bg_tx");
		// The name must match a registered scene; otherwise LoadLevel(string) only logs and the
		// scene stays.
		cam.AddComponent<go_finish_scean> ().scene = "finish_scean";

		GameObject count = obj ("Count collider", 33, road);
		count.AddComponent<Collider> ();
		count.AddComponent<Point_count> ().option = tex ("option");
		// Tagged markers on either side of the cars' x of 33, one at 45 and one at 22.5;
		// FindGameObjectWithTag only finds them while they are active.
		obj ("leipt_right", 45, road).tag = "leipt_right";
		obj ("leipt_left", 22.5f, road).tag = "leipt_left";
		obj ("colider", 46, road).AddComponent<Collider> ();
		// A tagged zone 300 ahead of the start along z.
		GameObject brake = obj ("brake_zone", 33, road, 300);
		brake.tag = "tigger2";
		brake.AddComponent<Collider> ();

		create_car spawn = obj ("create_other_car").AddComponent<create_car> ();
		spawn.bus = traffic ("bus");
		spawn.ram = traffic ("ram");
		spawn.toyota = traffic ("toyota");
		spawn.car_truck = traffic ("car_truck");
		spawn.Dtruck = traffic ("Dtruck");
		spawn.volos = traffic ("volos");
		spawn.cam_pos = cam;
	}

	// A traffic car prefab, kept out of the running scene
	static GameObject traffic (string name) {
		// Every traffic prefab is a car at (0, road, 0) tagged tigger, driven by run.
		GameObject g = car (name, 0, 0, out WheelCollider[] w, out Transform[] t);
		g.tag = "tigger";
		run ai = g.AddComponent<run> ();
		ai.wheel_fl = w[0];
		ai.wheel_fr = w[1];
		ai.wheel_rl = w[2];
		ai.wheel_rr = w[3];
		ai.wheelfl_tran = t[0];
		ai.wheelfr_tran = t[1];
		ai.wheelrl_tran = t[2];
		ai.wheelrr_tran = t[3];
		ai.left_indecator = indicator (g, "left_indecator");
		ai.right_indecator = indicator (g, "right_indecator");
		// Points at the car itself, so Instantiate redirects it to each copy, as it does for any
		// field that refers to the original's own objects.
		ai.other_car_position = g;
		// Taken out of Host.objects with its children, so Step, Find and Load's waking never reach
		// it; its components stay asleep until a copy is made.
		Host.Prefab (g);
		return g;
	}

	static GameObject indicator (GameObject car, string name) {
		// Made at the origin, not at the car, since children do not follow their parent.
		GameObject g = obj (name);
		g.AddComponent<Light> ().enabled = false;
		// Parenting makes Prefab's recursion take the indicator out of the scene with its car.
		g.transform.parent = car.transform;
		return g;
	}

	static void finish () {
		// The finish scene is only a camera carrying finish_menu.
		obj ("Camera").AddComponent<finish_menu> ();
	}
}
