// Stand-in for the Unity engine (UnityEngine): Camera, a perspective projection onto the 1024x768 screen. Not Unity's code.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		const float near = 0.3f;
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				foreach (Camera c in World.ActiveComponents<Camera>())
					if (c.enabled && c.gameObject.tag == "MainCamera")
						return c;
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		// half the view's height and width at distance 1
		float HalfHeight() { return System.MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
		float Aspect() { return (float)Screen.width / Screen.height; }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight() * l.z;
			return new Vector3((l.x / (h * Aspect()) + 1f) * 0.5f * Screen.width, (l.y / h + 1f) * 0.5f * Screen.height, l.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = HalfHeight();
			Vector3 l = new Vector3((position.x / Screen.width * 2f - 1f) * h * Aspect(), (position.y / Screen.height * 2f - 1f) * h, 1f);
			Vector3 d = transform.rotation * l;
			return new Ray(transform.position + d * near, d);
		}

		internal bool Sees(Vector3 position)
		{
			Vector3 s = WorldToScreenPoint(position);
			return s.z > near && s.x >= 0f && s.x <= Screen.width && s.y >= 0f && s.y <= Screen.height;
		}
	}
}
