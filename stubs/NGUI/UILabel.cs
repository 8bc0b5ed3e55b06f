// Stand-in for NGUI's UILabel: it keeps the text it is given and draws nothing.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}
