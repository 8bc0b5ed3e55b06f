using UnityEngine;
using System.Collections;

public class TestConnect : MonoBehaviour {

	public string url;

	public bool Connected;

	/// <summary>
	/// Connected turns true once the request to url has succeeded.
	/// </summary>
	IEnumerator Start ( ) {
		WWW www = new WWW ( url );
		yield return www;
		Connected = string.IsNullOrEmpty ( www.error );
	}

	public bool InternetConnect ( ) {
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
