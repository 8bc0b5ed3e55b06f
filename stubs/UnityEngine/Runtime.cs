// Stand-in for the Unity engine's runtime services: Input, Time, Application, Debug, WWW, coroutine
// yields and the small enums and attributes the scripts name. The host sets Input's pointer and
// touches and Application's network before a frame; there are no scene files.
using System.Text;

namespace UnityEngine {

	public enum HideFlags { None, HideInHierarchy }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public class HideInInspector : System.Attribute { }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		public static Vector3 mousePosition;
		/// <summary>Set by the host: whether the pointer is pressed.</summary>
		public static bool mouseHeld;
		public static Touch [ ] touches = new Touch [ 0 ];
		static bool wasHeld, down, up;

		internal static void Step ( ) {
			down = mouseHeld && !wasHeld;
			up = !mouseHeld && wasHeld;
			wasHeld = mouseHeld;
		}

		public static int touchCount { get { return touches.Length; } }
		public static bool GetMouseButton ( int button ) { return mouseHeld; }
		public static bool GetMouseButtonDown ( int button ) { return down; }
		public static bool GetMouseButtonUp ( int button ) { return up; }
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	/// <summary>LoadLevel records the name and clears the scene at the end of the frame.</summary>
	public static class Application {
		public static string loadedLevelName = "";
		public static string openedURL;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void LoadLevel ( string name ) {
			loadedLevelName = name;
			Host.clearScene = true;
		}

		public static void OpenURL ( string url ) { openedURL = url; }
	}

	public static class Debug {
		public static void Log ( object message ) { System.Console.WriteLine ( message ); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds ( float seconds ) { this.seconds = seconds; }
	}

	/// <summary>Reads file:// and http:// URLs at once, with the framework's own classes.</summary>
	public class WWW {
		public readonly string error;
		readonly byte [ ] bytes;

		public WWW ( string url ) {
			try {
				System.Uri uri = new System.Uri ( url );
				bytes = uri.IsFile ? System.IO.File.ReadAllBytes ( uri.LocalPath )
					: new System.Net.Http.HttpClient ( ).GetByteArrayAsync ( uri ).GetAwaiter ( ).GetResult ( );
			} catch ( System.Exception e ) {
				error = e.Message;
			}
		}

		public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString ( bytes ); } }

		public Texture2D texture {
			get {
				Texture2D t = new Texture2D ( 8 , 8 );
				t.LoadImage ( bytes );
				return t;
			}
		}
	}
}
