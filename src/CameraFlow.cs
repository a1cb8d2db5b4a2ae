/*
 * Sets the camera's x to the target's x during three story-time windows and animates the main
 * camera's orthographic size through timed zoom phases. Every phase is driven by CurrentTime,
 * which Update advances each frame, and each phase keeps its own accumulated timer.
 */
using UnityEngine;

public class CameraFlow : MonoBehaviour
{
		public float CurrentTime = 0;
		private float TotalTime;
		public GameObject targetObject;
		float distanceToTarget;
		private float t = 0;
		private float t1 = 0;
		private float t2 = 0;
		private float t3 = 0;
		private float t4 = 0;
		private float t5 = 0;
		private float t6 = 0;
		public float myTime = 0;
		private float timeDiffrence = 1.5f;
		private float speed = 15;
		

		void Start ()
		{
		Screen.orientation = ScreenOrientation.Landscape;
				distanceToTarget = transform.position.x - targetObject.transform.position.x;
		}
		
		public static bool flag = false;
		// Update is called once per frame
		void Update ()
		{
				TotalTime += Time.deltaTime;

				// Story time starts 1.5 s ahead, so the opening zoom below runs only during the
				// first 3.9 s of play.
				CurrentTime = TotalTime + timeDiffrence;
								float targetX = targetObject.transform.position.x;
								float targetY = targetObject.transform.position.y;
				Vector3 newposotion = transform.position;
				// && binds before ||, so the follow windows are 31.5 to 49, 69.5 to 88.65, and
				// everything after 103.5.
				if (CurrentTime > 31.5 && CurrentTime < 49 || (CurrentTime > 69.5 && CurrentTime < 88.65f) || CurrentTime > 103.5) {
						targetX = targetObject.transform.position.x;
						targetY = targetObject.transform.position.y;
						newposotion = transform.position;
						newposotion.x = targetX;
						transform.position = newposotion;
				}
				if (CurrentTime < 5.4f) {
						t = t + Time.deltaTime;
						// The inner SmoothStep gives up to 12 and the outer one clamps that to 1,
						// so with speed 15 the zoom to 18 finishes after about 2.65 s.
						Camera.main.orthographicSize = Mathf.SmoothStep (10, 18, Mathf.SmoothStep (0, 12, t / speed));
				}
				if (CurrentTime > 51.5 && CurrentTime < 56f) {
						t1 = t1 + Time.deltaTime;
						Camera.main.orthographicSize = Mathf.SmoothStep (18, 14, Mathf.SmoothStep (0, 12, t1 / speed));
				} else if (CurrentTime > 58) {
						t2 = t2 + Time.deltaTime;
						newposotion.y = 0f;
						transform.position = newposotion;
						Camera.main.orthographicSize = Mathf.SmoothStep (14, 18, Mathf.SmoothStep (0, 12, t2 / speed));
				}
				
				// After 58 the zoom-out above still writes the size every frame, so these later
				// assignments override it in the same frame.
				if (CurrentTime > 93.5 && CurrentTime < 96.5) {
						t5 = t5 + Time.deltaTime;
						Camera.main.orthographicSize = Mathf.SmoothStep (18, 14, Mathf.SmoothStep (0, 20, t5 / speed));
				} else if (CurrentTime > 96.5) {
						t6 = t6 + Time.deltaTime;
						
						newposotion.y = 0f;
						transform.position = newposotion;
						Camera.main.orthographicSize = Mathf.SmoothStep (14, 18, Mathf.SmoothStep (0, 20, t6 / speed));
				}
		}


}
