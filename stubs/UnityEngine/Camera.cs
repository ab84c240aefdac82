// Stand-in for the Unity engine: Camera (orthographic and perspective projection between world and screen; Unity
// conventions: screen origin bottom-left, the camera looks down its +Z, left-handed).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		float? fixedAspect;

		public float fieldOfView { get; set; } = 60;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		/// <summary>The normalized viewport rect.</summary>
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

		public Rect pixelRect
		{
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
			set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}
		public int pixelWidth { get { return (int)pixelRect.width; } }
		public int pixelHeight { get { return (int)pixelRect.height; } }
		/// <summary>
		/// A set aspect stays fixed for good, because this stub has no ResetAspect; in Unity,
		/// ResetAspect returns the camera to the ratio of its pixel rect.
		/// </summary>
		public float aspect
		{
			get { return fixedAspect ?? (pixelHeight == 0 ? 1 : pixelRect.width / pixelRect.height); }
			set { fixedAspect = value; }
		}

		/// <summary>The enabled camera of an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get { return System.Array.Find(allCameras, c => c.CompareTag("MainCamera")); }
		}
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> found = new List<Camera>();
				foreach (GameObject go in PlayerLoop.LiveObjects())
					foreach (Camera c in go.GetComponents<Camera>())
						if (c.enabled && go.activeInHierarchy)
							found.Add(c);
				return found.ToArray();
			}
		}

		// Half extents of the view at camera-space depth z.
		float HalfHeight(float z) { return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z; }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			Rect p = pixelRect;
			return new Vector3(p.x + v.x * p.width, p.y + v.y * p.height, v.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float hh = HalfHeight(local.z);
			if (Mathf.Abs(hh) < 1e-10f)
				hh = 1e-10f;
			return new Vector3(0.5f + local.x / (hh * aspect) * 0.5f, 0.5f + local.y / hh * 0.5f, local.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float hh = HalfHeight(position.z);
			Vector3 local = new Vector3((position.x - 0.5f) * 2 * hh * aspect, (position.y - 0.5f) * 2 * hh, position.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect p = pixelRect;
			return new Vector3((position.x - p.x) / p.width, (position.y - p.y) / p.height, position.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

		/// <summary>From the near plane: along the view direction (orthographic) or away from the eye (perspective).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return ViewportPointToRay(ScreenToViewportPoint(position));
		}
		public Ray ViewportPointToRay(Vector3 position)
		{
			position.z = nearClipPlane;
			Vector3 origin = ViewportToWorldPoint(position);
			Vector3 direction = orthographic ? transform.forward : origin - transform.position;
			return new Ray(origin, direction);
		}
	}
}
