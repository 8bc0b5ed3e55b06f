// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour
// and MonoBehaviour, with Unity 4's shortcuts (rigidbody2D, collider2D, renderer, audio, ...).
// Host.cs runs the frames; nothing here draws.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		string objectName;
		public HideFlags hideFlags;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
		public static bool operator == ( Object a , Object b ) {
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals ( a , b );
		}
		public static bool operator != ( Object a , Object b ) { return !( a == b ); }
		public override bool Equals ( object o ) { return base.Equals ( o ); }
		public override int GetHashCode ( ) { return base.GetHashCode ( ); }

		internal Object Copy ( ) { return (Object) MemberwiseClone ( ); }

		public static void Destroy ( Object obj ) { Destroy ( obj , 0 ); }
		public static void Destroy ( Object obj , float t ) { Host.Destroy ( obj , t ); }

		public static Object Instantiate ( Object original , Vector3 position , Quaternion rotation ) {
			// Only a GameObject can be copied here: a component passed in throws
			// InvalidCastException, while Unity clones its object and returns the copied
			// component.
			return Host.Instantiate ( (GameObject) original , position , rotation );
		}

		public static Object [] FindObjectsOfType ( System.Type type ) {
			List < Object > found = new List < Object > ( );
			foreach ( GameObject go in Host.Live ( ) ) {
				foreach ( Component c in go.components ) {
					if ( type.IsInstanceOfType ( c ) ) found.Add ( c );
				}
			}
			return found.ToArray ( );
		}
	}

	public sealed class GameObject : Object {
		internal readonly List < Component > components = new List < Component > ( );
		internal bool prefab;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject ( string name ) {
			this.name = name;
			transform = AddComponent < Transform > ( );
			Host.objects.Add ( this );
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && ( transform.parent is null || transform.parent.gameObject.activeInHierarchy ); } }
		internal bool inScene { get { return !destroyed && ( transform.parent is null ? !prefab : transform.parent.gameObject.inScene ); } }

		public void SetActive ( bool value ) {
			// No OnEnable or OnDisable is sent when the active state changes, unlike Unity, which
			// sends them to the object's enabled behaviours.
			active = value;
			if ( value ) Host.Wake ( this );
		}

		public T AddComponent < T > ( ) where T : Component, new ( ) {
			T c = new T ( );
			c.gameObject = this;
			components.Add ( c );
			if ( c is MonoBehaviour ) Host.Wake ( this );
			return c;
		}

		public T GetComponent < T > ( ) where T : Component {
			foreach ( Component c in components ) {
				if ( c is T ) return (T) c;
			}
			return null;
		}

		/// <summary>Reaches every MonoBehaviour of the object, enabled or not.</summary>
		public void SendMessage ( string methodName , SendMessageOptions options ) { Host.Send ( this , methodName , null ); }

		public Collider2D collider2D { get { return GetComponent < Collider2D > ( ); } }

		public static GameObject Find ( string name ) {
			// Names are matched whole, so a path such as "Parent/Child" finds nothing here, unlike
			// Unity, which follows the path through the hierarchy.
			foreach ( GameObject go in Host.Live ( ) ) {
				if ( go.name == name ) return go;
			}
			return null;
		}

		public static GameObject [] FindGameObjectsWithTag ( string tag ) {
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			return Host.Live ( ).FindAll ( go => go.tag == tag ).ToArray ( );
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent < T > ( ) where T : Component { return gameObject.GetComponent < T > ( ); }
		public Rigidbody2D rigidbody2D { get { return GetComponent < Rigidbody2D > ( ); } }
		public Collider2D collider2D { get { return GetComponent < Collider2D > ( ); } }
		public Renderer renderer { get { return GetComponent < Renderer > ( ); } }
		public AudioSource audio { get { return GetComponent < AudioSource > ( ); } }
		public ParticleSystem particleSystem { get { return GetComponent < ParticleSystem > ( ); } }
		public Camera camera { get { return GetComponent < Camera > ( ); } }
	}

	/// <summary>Position is the parent's position plus localPosition; scale and rotation don't carry down.</summary>
	public class Transform : Component, IEnumerable {
		internal readonly List < Transform > children = new List < Transform > ( );
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if ( !( parentTransform is null ) ) parentTransform.children.Remove ( this );
				parentTransform = value;
				if ( !( value is null ) ) value.children.Add ( this );
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild ( int index ) { return children [ index ]; }
		public IEnumerator GetEnumerator ( ) { return children.ToArray ( ).GetEnumerator ( ); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke ( string methodName , float time ) { Host.invokes.Add ( new Host.Invocation ( this , methodName , Time.time + time , -1 ) ); }
		public void InvokeRepeating ( string methodName , float time , float repeatRate ) {
			Host.invokes.Add ( new Host.Invocation ( this , methodName , Time.time + time , repeatRate ) );
		}

		public void StartCoroutine ( string methodName ) { StartCoroutine ( (IEnumerator) Host.Call ( this , methodName , null ) ); }
		public void StartCoroutine ( IEnumerator routine ) { Host.Step ( new Host.Routine ( this , routine ) ); }
	}
}
