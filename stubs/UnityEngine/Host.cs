// The host's part of the Unity engine stand-in: what the engine does between the scripts. The example
// and the tests build a scene with new GameObject and AddComponent, set the pointer in Input, and call
// Frame; Prefab makes an object that stays out of the scene until it is instantiated.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Host {
		internal class Invocation {
			public readonly MonoBehaviour target;
			public readonly string method;
			public readonly float repeat;
			public float due;
			public Invocation ( MonoBehaviour target , string method , float due , float repeat ) {
				this.target = target; this.method = method; this.due = due; this.repeat = repeat;
			}
		}

		internal class Routine {
			public readonly MonoBehaviour owner;
			public readonly IEnumerator body;
			public int frame;
			public float resume;
			public Routine ( MonoBehaviour owner , IEnumerator body ) { this.owner = owner; this.body = body; }
		}

		const float Epsilon = 1e-4f;
		internal static readonly List < GameObject > objects = new List < GameObject > ( );
		internal static readonly List < Invocation > invokes = new List < Invocation > ( );
		static readonly List < Routine > routines = new List < Routine > ( );
		static readonly List < KeyValuePair < Object , float > > doomed = new List < KeyValuePair < Object , float > > ( );
		static readonly Dictionary < string , MethodInfo > methods = new Dictionary < string , MethodInfo > ( );
		static HashSet < KeyValuePair < Collider2D , Collider2D > > touching = new HashSet < KeyValuePair < Collider2D , Collider2D > > ( );
		static GameObject pressed;
		static int frame;
		static double clock;
		internal static bool clearScene;

		/// <summary>Empties the scene and the prefabs and sets time, input, network and Random back.</summary>
		public static void Reset ( ) {
			objects.Clear ( ); invokes.Clear ( ); routines.Clear ( ); doomed.Clear ( ); touching.Clear ( );
			pressed = null; clearScene = false; frame = 0; clock = 0;
			Time.time = 0; Time.deltaTime = 0;
			Input.mousePosition = Vector3.zero; Input.mouseHeld = false; Input.touches = new Touch [ 0 ]; Input.Step ( );
			Application.loadedLevelName = ""; Application.openedURL = null;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			// Seed 0 makes every run draw the same numbers, unlike Unity, whose Random starts from
			// a different seed on each run.
			Random.rng = new System.Random ( 0 );
		}

		public static GameObject Prefab ( string name ) {
			GameObject go = new GameObject ( name );
			go.prefab = true;
			return go;
		}

		/// <summary>One frame: pointer, triggers, Start and Update, invokes and coroutines, then destroys.</summary>
		public static void Frame ( float deltaTime ) {
			frame++;
			Time.deltaTime = deltaTime;
			clock += deltaTime;
			Time.time = (float) clock;
			Input.Step ( );
			Pointer ( );
			Triggers ( );
			Object [ ] behaviours = Object.FindObjectsOfType ( typeof ( MonoBehaviour ) );
			foreach ( MonoBehaviour b in behaviours ) {
				if ( !b.started && Runs ( b ) ) {
					b.started = true;
					IEnumerator routine = Call ( b , "Start" , null ) as IEnumerator;
					if ( routine != null ) b.StartCoroutine ( routine );
				}
			}
			foreach ( MonoBehaviour b in behaviours ) {
				if ( b.started && Runs ( b ) ) Call ( b , "Update" , null );
			}
			foreach ( Invocation i in invokes.ToArray ( ) ) {
				if ( i.target.destroyed ) {
					invokes.Remove ( i );
				} else if ( Time.time + Epsilon >= i.due ) {
					if ( i.repeat < 0 ) invokes.Remove ( i ); else i.due += i.repeat;
					Call ( i.target , i.method , null );
				}
			}
			foreach ( Routine r in routines.ToArray ( ) ) {
				if ( r.owner.destroyed ) {
					routines.Remove ( r );
				} else if ( frame > r.frame && Time.time + Epsilon >= r.resume ) {
					routines.Remove ( r );
					Step ( r );
				}
			}
			foreach ( KeyValuePair < Object , float > d in doomed.ToArray ( ) ) {
				if ( Time.time + Epsilon >= d.Value ) {
					doomed.Remove ( d );
					Kill ( d.Key );
				}
			}
			if ( clearScene ) {
				clearScene = false;
				// When clearScene is set, the root scene objects are destroyed at the frame's end
				// and nothing is built in their place, unlike a Unity level load, which creates
				// the loaded scene's objects.
				foreach ( GameObject go in objects.ToArray ( ) ) {
					if ( go.inScene && go.transform.parent is null ) Kill ( go );
				}
			}
		}

		static bool Runs ( MonoBehaviour b ) { return !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy; }

		internal static List < GameObject > Live ( ) { return objects.FindAll ( go => go.inScene && go.activeInHierarchy ); }

		internal static List < Collider2D > Colliders ( ) {
			List < Collider2D > found = new List < Collider2D > ( );
			foreach ( GameObject go in Live ( ) ) {
				Collider2D c = go.collider2D;
				if ( c != null && c.enabled ) found.Add ( c );
			}
			return found;
		}

		/// <summary>OnMouseDown goes to the collider under the pointer nearest the camera (lowest z, the later on a tie).</summary>
		static void Pointer ( ) {
			if ( Input.GetMouseButtonDown ( 0 ) ) {
				pressed = null;
				float z = float.MaxValue;
				// The press point comes from the fixed 100-pixels-a-unit mapping, whatever the
				// main camera shows, whereas Unity casts the pointer through the camera.
				Vector2 point = Camera.ScreenToWorld ( Input.mousePosition );
				foreach ( Collider2D c in Colliders ( ) ) {
					if ( c.OverlapPoint ( point ) && c.transform.position.z <= z ) {
						z = c.transform.position.z;
						pressed = c.gameObject;
					}
				}
				if ( pressed != null ) Send ( pressed , "OnMouseDown" , null );
			} else if ( Input.mouseHeld && pressed != null ) {
				Send ( pressed , "OnMouseDrag" , null );
			}
			if ( Input.GetMouseButtonUp ( 0 ) ) {
				if ( pressed != null ) Send ( pressed , "OnMouseUp" , null );
				pressed = null;
			}
		}

		/// <summary>
		/// Every overlapping pair of enabled colliders gets OnTriggerEnter2D and OnTriggerStay2D
		/// both ways, and no OnTriggerExit2D is sent when they part; Unity sends trigger messages
		/// only where a trigger collider and a Rigidbody2D take part, and does send
		/// OnTriggerExit2D.
		/// </summary>
		static void Triggers ( ) {
			List < Collider2D > colliders = Colliders ( );
			HashSet < KeyValuePair < Collider2D , Collider2D > > now = new HashSet < KeyValuePair < Collider2D , Collider2D > > ( );
			for ( int i = 0 ; i < colliders.Count ; i++ ) {
				for ( int j = i + 1 ; j < colliders.Count ; j++ ) {
					Collider2D a = colliders [ i ], b = colliders [ j ];
					Bounds x = a.bounds, y = b.bounds;
					if ( Mathf.Abs ( x.center.x - y.center.x ) >= ( x.size.x + y.size.x ) / 2 || Mathf.Abs ( x.center.y - y.center.y ) >= ( x.size.y + y.size.y ) / 2 ) continue;
					KeyValuePair < Collider2D , Collider2D > pair = new KeyValuePair < Collider2D , Collider2D > ( a , b );
					now.Add ( pair );
					if ( !touching.Contains ( pair ) ) {
						Send ( a.gameObject , "OnTriggerEnter2D" , b );
						Send ( b.gameObject , "OnTriggerEnter2D" , a );
					}
					Send ( a.gameObject , "OnTriggerStay2D" , b );
					Send ( b.gameObject , "OnTriggerStay2D" , a );
				}
			}
			touching = now;
		}

		internal static void Step ( Routine r ) {
			if ( !r.body.MoveNext ( ) ) return;
			// Only WaitForSeconds holds a routine back by time; any other yielded value, a WWW
			// among them, resumes it on the next frame, while Unity waits until such a request is
			// done.
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			r.resume = wait == null ? 0 : Time.time + wait.seconds;
			routines.Add ( r );
		}

		internal static void Destroy ( Object obj , float t ) {
			if ( !( obj is null ) ) doomed.Add ( new KeyValuePair < Object , float > ( obj , Time.time + t ) );
		}

		static void Kill ( Object obj ) {
			if ( obj.destroyed ) return;
			GameObject go = obj as GameObject;
			if ( go == null ) {
				Component c = (Component) obj;
				if ( c is MonoBehaviour ) Call ( (MonoBehaviour) c , "OnDestroy" , null );
				c.destroyed = true;
				c.gameObject.components.Remove ( c );
				return;
			}
			foreach ( Transform child in go.transform.children.ToArray ( ) ) Kill ( child.gameObject );
			Send ( go , "OnDestroy" , null );
			foreach ( Component c in go.components ) c.destroyed = true;
			go.destroyed = true;
			objects.Remove ( go );
			if ( !( go.transform.parent is null ) ) go.transform.parent.children.Remove ( go.transform );
		}

		/// <summary>Awake, once, for each behaviour of an active scene object and its children.</summary>
		internal static void Wake ( GameObject go ) {
			if ( !go.inScene || !go.activeInHierarchy ) return;
			foreach ( Component c in go.components.ToArray ( ) ) {
				MonoBehaviour b = c as MonoBehaviour;
				if ( b != null && !b.awoken ) {
					b.awoken = true;
					Call ( b , "Awake" , null );
				}
			}
			foreach ( Transform child in go.transform.children.ToArray ( ) ) Wake ( child.gameObject );
		}

		/// <summary>Copies the object, its children and components; references inside the copy point into the copy.</summary>
		internal static GameObject Instantiate ( GameObject original , Vector3 position , Quaternion rotation ) {
			Dictionary < Object , Object > map = new Dictionary < Object , Object > ( );
			GameObject copy = Clone ( original , null , map );
			foreach ( Object o in map.Values ) {
				for ( System.Type t = o.GetType ( ) ; t != typeof ( MonoBehaviour ) && o is MonoBehaviour ; t = t.BaseType ) {
					foreach ( FieldInfo f in t.GetFields ( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) ) {
						Object value = f.GetValue ( o ) as Object;
						if ( !( value is null ) && map.ContainsKey ( value ) ) f.SetValue ( o , map [ value ] );
					}
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Wake ( copy );
			return copy;
		}

		static GameObject Clone ( GameObject original , Transform parent , Dictionary < Object , Object > map ) {
			GameObject copy = new GameObject ( original.name );
			copy.tag = original.tag;
			copy.SetActive ( original.activeSelf );
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.rotation = original.transform.rotation;
			map [ original ] = copy;
			map [ original.transform ] = copy.transform;
			foreach ( Component c in original.components ) {
				if ( c is Transform ) continue;
				Component k = (Component) c.Copy ( );
				k.gameObject = copy;
				MonoBehaviour b = k as MonoBehaviour;
				if ( b != null ) b.awoken = b.started = false;
				copy.components.Add ( k );
				map [ c ] = k;
			}
			foreach ( Transform child in original.transform.children ) Clone ( child.gameObject , copy.transform , map );
			return copy;
		}

		/// <summary>Reaches every MonoBehaviour of the object, enabled or not.</summary>
		internal static void Send ( GameObject go , string method , object arg ) {
			foreach ( Component c in go.components.ToArray ( ) ) {
				if ( c is MonoBehaviour && !c.destroyed ) Call ( (MonoBehaviour) c , method , arg );
			}
		}

		/// <summary>Calls a method by name, private ones and those of base classes too; a script's exception is thrown on.</summary>
		internal static object Call ( MonoBehaviour b , string name , object arg ) {
			string key = b.GetType ( ).FullName + "." + name;
			MethodInfo m;
			if ( !methods.TryGetValue ( key , out m ) ) {
				for ( System.Type t = b.GetType ( ) ; m == null && t != typeof ( MonoBehaviour ) ; t = t.BaseType ) {
					m = t.GetMethod ( name , BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly );
				}
				methods [ key ] = m;
			}
			if ( m == null ) return null;
			try {
				return m.Invoke ( b , m.GetParameters ( ).Length == 0 ? null : new object [ ] { arg } );
			} catch ( TargetInvocationException e ) {
				// The exception ends the frame here and reaches the caller of Frame, whereas Unity
				// logs a script's exception and goes on with the other scripts.
				ExceptionDispatchInfo.Capture ( e.InnerException ).Throw ( );
				return null;
			}
		}
	}
}
