// Stand-in for the iTween tween plug-in: MoveTo, ScaleTo and RotateTo. A tween is a component on its
// object: after its delay it goes in a straight line from where the object is to the target, lands
// exactly on it and sends oncomplete; loop starts again, pingPong goes back and forth. Easing and
// names are accepted and not applied; a tween that starts stops one of the same kind running there.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum LoopType { none, loop, pingPong }

	public enum EaseType { linear }

	string kind;
	Hashtable args;
	float created, delay, time;
	bool running;
	Vector3 from, to;

	public static Hashtable Hash ( params object [ ] args ) {
		Hashtable table = new Hashtable ( );
		for ( int i = 0 ; i + 1 < args.Length ; i += 2 ) {
			table [ args [ i ] ] = args [ i + 1 ];
		}
		return table;
	}

	public static void MoveTo ( GameObject target , Hashtable args ) { Launch ( target , "move" , args ); }
	public static void MoveTo ( GameObject target , Vector3 position , float time ) { MoveTo ( target , Hash ( "position" , position , "time" , time ) ); }
	public static void ScaleTo ( GameObject target , Hashtable args ) { Launch ( target , "scale" , args ); }
	public static void RotateTo ( GameObject target , Vector3 rotation , float time ) { Launch ( target , "rotate" , Hash ( "rotation" , rotation , "time" , time ) ); }

	static void Launch ( GameObject target , string kind , Hashtable args ) {
		iTween tween = target.AddComponent < iTween > ( );
		tween.kind = kind;
		tween.args = args;
		tween.created = Time.time;
		tween.delay = args.ContainsKey ( "delay" ) ? System.Convert.ToSingle ( args [ "delay" ] ) : 0;
		tween.time = args.ContainsKey ( "time" ) ? System.Convert.ToSingle ( args [ "time" ] ) : 1;
	}

	Vector3 Value {
		get { return kind == "move" ? transform.position : kind == "scale" ? transform.localScale : transform.rotation.eulerAngles; }
		set {
			if ( kind == "move" ) transform.position = value;
			else if ( kind == "scale" ) transform.localScale = value;
			else transform.rotation = new Quaternion { eulerAngles = value };
		}
	}

	void Update ( ) {
		float elapsed = Time.time - created - delay;
		if ( elapsed < 0 ) {
			return;
		}
		if ( !running ) {
			running = true;
			foreach ( Component c in gameObject.components.ToArray ( ) ) {
				iTween other = c as iTween;
				if ( other != null && other != this && other.kind == kind && other.running ) Destroy ( other );
			}
			object target = args [ kind == "move" ? "position" : kind == "scale" ? "scale" : "rotation" ];
			from = Value;
			to = target is Transform ? ( (Transform) target ).position : (Vector3) target;
		}
		LoopType loop = args.ContainsKey ( "looptype" ) ? (LoopType) args [ "looptype" ] : LoopType.none;
		float t = time <= 0 ? 1 : elapsed / time;
		if ( loop == LoopType.loop ) {
			t = t % 1;
		} else if ( loop == LoopType.pingPong ) {
			t = t % 2 > 1 ? 2 - t % 2 : t % 2;
		}
		if ( t >= 1 ) {
			Value = to;
			Destroy ( this );
			if ( args.ContainsKey ( "oncomplete" ) ) {
				GameObject receiver = args.ContainsKey ( "oncompletetarget" ) ? (GameObject) args [ "oncompletetarget" ] : gameObject;
				receiver.SendMessage ( (string) args [ "oncomplete" ] , SendMessageOptions.DontRequireReceiver );
			}
		} else {
			Value = from + ( to - from ) * t;
		}
	}
}
