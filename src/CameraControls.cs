/*
 * Moves and zooms the main camera along a fixed timeline built from scaled frame time plus 1.5 s.
 * In three ranges the camera's x follows a target object, and in other windows the orthographic
 * size eases between 10, 18 and 14. Each zoom keeps its own elapsed-time field, so it starts from
 * zero. The checks run top to bottom, so when two windows set the size in the same frame, the
 * later one wins.
 */
using UnityEngine;

public class CameraControls : MonoBehaviour {
	public float CurrentTime;
	float TotalTime;
	public GameObject targetObject;
	float distanceToTarget;
	float timeDiffrence = 1.5f;
	float speed =15f;
	float t;
	float t1;
	float t2;
	float t3;
	float t4;
	float t5;
	float t6;
	public static bool flag=false;
	void Start () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		distanceToTarget = transform.position.x - targetObject.transform.position.x;
	}
	// Update is called once per frame
	void Update () {
		TotalTime += Time.deltaTime;
		CurrentTime = TotalTime+(timeDiffrence);
		float targetObjectX = targetObject.transform.position.x;
		float targetObjectY = targetObject.transform.position.y;
		Vector3 newCameraTransformPosition = transform.position;
		// The grouping means any of three ranges: 31.5 to 49, 69.5 to 88.65, or anything past
		// 103.5; only x is copied, and y keeps its value.
		if ((CurrentTime > 31.5f && CurrentTime < 49f)||(CurrentTime > 69.5f && CurrentTime < 88.65||CurrentTime > 103.5f)) {
			targetObjectX = targetObject.transform.position.x;
			targetObjectY = targetObject.transform.position.y;
			newCameraTransformPosition = transform.position;
			newCameraTransformPosition.x = targetObjectX;
			transform.position = newCameraTransformPosition;
		}
		if (CurrentTime<5.4f) {
			t =t+ Time.deltaTime;
			float a = t/speed;
			// With a = t/15, the inner SmoothStep reaches 1 when t is about 2.7 s, so the size
			// climbs from 10 to 18 by a clock of about 4.2 and holds there until 5.4.
			Camera.main.orthographicSize = Mathf.SmoothStep (10, 18, Mathf.SmoothStep (0f,12, a));
		}
		if (CurrentTime > 51.5f && CurrentTime < 58) {
			t1 =t1+ Time.deltaTime;
			float b = t1/speed;
			Camera.main.orthographicSize = Mathf.SmoothStep (18, 14, Mathf.SmoothStep (0f,12, b));
		} else if (CurrentTime > 58f) {
			t2 += Time.deltaTime;
			newCameraTransformPosition.y = 0;
			transform.position = newCameraTransformPosition;
			float c = t2 / speed;
				Camera.main.orthographicSize = Mathf.SmoothStep (14, 18, Mathf.SmoothStep (0f, 20, c));
		}
		if (CurrentTime > 86.5f && CurrentTime < 88.5f) {
			t3 =t3+ Time.deltaTime;
			float c1 = t3/speed;
			Camera.main.orthographicSize = Mathf.SmoothStep (18, 14, Mathf.SmoothStep (0f,20, c1));
		} else if (CurrentTime > 88.5f) {
			t4+= Time.deltaTime;
			newCameraTransformPosition.y = 0;
			transform.position = newCameraTransformPosition;
			float c2 = t4 / speed;
			Camera.main.orthographicSize = Mathf.SmoothStep (14, 18, Mathf.SmoothStep (0f, 20, c2));
		}
		if (CurrentTime > 93.5f && CurrentTime < 96.5f) {
			t5 =t5+ Time.deltaTime;
			float c4 = t5/speed;
			Camera.main.orthographicSize = Mathf.SmoothStep (18, 14, Mathf.SmoothStep (0f,20, c4));
		} else if (CurrentTime > 96.5f) {
			t6 += Time.deltaTime;
			newCameraTransformPosition.y = 0;
			transform.position = newCameraTransformPosition;
			float c5 = t6 / speed;
			Camera.main.orthographicSize = Mathf.SmoothStep (14, 18, Mathf.SmoothStep (0f, 20, c5));
		}
	}
}
