/*
 * Spawns a random traffic car at intervals, at a random x between 26 and 40 and a fixed height,
 * some distance ahead of the camera's z. The interval lives in the static time, which the spawn
 * loop sets to 2 while no point is scored and carcontroll.point_speed_controll shortens.
 */
using UnityEngine;
using System.Collections;

public class create_car : MonoBehaviour {

	public GameObject bus;
	public GameObject ram;
	public GameObject toyota;
	public GameObject car_truck;
	public GameObject Dtruck;
	public GameObject volos;
	public GameObject cam_pos;
	public static float time;
	public static float poss_z;
	private float cam_pos_values;


	// Use this for initialization
	void Start () {
		time = 0;
		poss_z = 100;
		// Start sets time to 0, so the first car appears right after this one-second delay, 100
		// ahead; later cars spawn 150 ahead.
		Invoke ("SpawnObject",1);
	}

	void SpawnObject() {
		StartCoroutine(spawn_loop());

	}

	IEnumerator spawn_loop() {



		while (true) {

			yield return new WaitForSeconds(time);
			if(carcontroll.point==0){
				time = 2;
			}
			
			// Integer Random.Range excludes 7, giving 1 to 6, one per prefab.
			int select_other_car = Random.Range(1,7);
			float position = Random.Range(26f,40f);

			if(!Tork.stop){
			if(select_other_car == 1){
				Instantiate(bus,new Vector3(position,37.1919f,cam_pos_values+poss_z),Quaternion.identity);
			}else if(select_other_car == 2){
					Instantiate(ram,new Vector3(position,37.1919f,cam_pos_values+poss_z),Quaternion.identity);
			}else if(select_other_car == 3){
					Instantiate(toyota,new Vector3(position,37.1919f,cam_pos_values+poss_z),Quaternion.identity);
			}else if(select_other_car == 4){
					Instantiate(car_truck,new Vector3(position,37.1919f,cam_pos_values+poss_z),Quaternion.identity);
			}else if(select_other_car == 5){
					Instantiate(Dtruck,new Vector3(position,37.1919f,cam_pos_values+poss_z),Quaternion.identity);
			}else if(select_other_car == 6){
					Instantiate(volos,new Vector3(position,37.1919f,cam_pos_values+poss_z),Quaternion.identity);
			}

			}
			poss_z = 150;

		}

	}

	// Update is called once per frame
	void Update () {

		cam_pos_values = cam_pos.transform.position.z;
	}
}
