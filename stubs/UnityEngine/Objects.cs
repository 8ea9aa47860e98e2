// Stand-in for the Unity engine's objects and components: only what the scripts and the example call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	
	public class GameObject {
		public Transform transform;
		private List<Component> components = new List<Component>();
		
		public GameObject () {
			transform = new Transform { gameObject = this };
		}
		
		public T AddComponent<T> () where T : Component, new() {
			// No Awake is called here, unlike Unity, which runs Awake during AddComponent; Start
			// comes on the next Engine.Frame.
			T component = new T { gameObject = this };
			components.Add(component);
			if(component is MonoBehaviour behaviour)
				Engine.behaviours.Add(behaviour);
			return component;
		}
		
		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
		
		//Calls the method of that name on every script of this object
		public void SendMessage (string methodName, object value) {
			// A name no script has is skipped silently, unlike Unity, which by default logs an
			// error when no receiver is found.
			foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
				behaviour.Call(methodName, value);
		}
	}
	
	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
	}
	
	public class MonoBehaviour : Component {
		internal bool started;
		
		//The engine's messages are the scripts' own private methods, found by name
		internal void Call (string methodName, params object[] args) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
				method.Invoke(this, args);
		}
	}
	
	//Position and rotation only, local to an optional parent
	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up {
			get { return rotation * Vector3.up; }
			set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
		}
		
		public void Rotate (Vector3 eulerAngles) {
			localRotation = localRotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}
		public void LookAt (Vector3 worldPosition, Vector3 worldUp) {
			rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
		}
		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}
	}
	
	public class Camera : Component {
		/// <summary>
		/// A plain settable field, unlike Unity, where Camera.main is read-only and found by the
		/// MainCamera tag.
		/// </summary>
		public static Camera main;
		public float fieldOfView = 60f;
	}
	
	public class AudioSource : Component {
		public float volume = 1f;
	}
	
	public class Material {
		private Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset (string name, Vector2 offset) { offsets[name] = offset; }
		public Vector2 GetTextureOffset (string name) { return offsets.GetValueOrDefault(name); }
	}
	
	public class Renderer : Component {
		//The renderer's own instance
		public Material material = new Material();
	}
	
	public class ControllerColliderHit {
		public Vector3 normal;
	}
	
	//Collides with the engine's one ground, a plane through the origin
	public class CharacterController : Component {
		public bool isGrounded;
		
		public void Move (Vector3 motion) {
			Vector3 position = transform.position + motion;
			float depth = Vector3.Dot(position, Engine.groundNormal);
			isGrounded = depth <= 0f;
			transform.position = isGrounded ? position - Engine.groundNormal * depth : position;
			if(isGrounded)
				gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { normal = Engine.groundNormal });
		}
	}
}
