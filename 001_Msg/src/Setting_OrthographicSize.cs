/*
 * Holds an orthographic size that setOrthographicSize puts on the parent's Camera, adding one if
 * absent. With no parent it does nothing.
 */
using UnityEngine;
using Toolbox;

public class Setting_OrthographicSize :MonoBehaviour
{
		
		private Camera cam;
		public float orthographicSize = 5;

		void Start ()
		{
		}

		void OnEnable ()
		{
		}

		private void setOrthographicSize ()
		{
				if (transform.parent == null) {
						return;
				}
				if (cam == null) {
						GameObject cameraGo = transform.parent.gameObject;
						cam = cameraGo.GetOrAddComponent<Camera> ();
				}
				cam.orthographic = true;
				cam.orthographicSize = orthographicSize;
		}
}
