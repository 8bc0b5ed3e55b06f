using UnityEngine;

/// <summary>
/// A layer that the player rubs away: a grid of cells over the collider's bounds. The cells under the
/// pointer are cleared while it is pressed over the collider, clearing is allowed and Check_bool says
/// yes; the sprite's alpha follows what is left.
/// </summary>
public abstract class CanEraseable : MonoBehaviour {

	const int Cells = 10;
	// Cells that may stay when the layer counts as cleared.
	const int Rest = 5;

	bool [ , ] filled;
	int left;
	bool canClear;
	bool isClear;

	void Start ( ) {
		Before_Drawn ( );
		filled = new bool [ Cells , Cells ];
		for ( int x = 0 ; x < Cells ; x ++ ) {
			for ( int y = 0 ; y < Cells ; y ++ ) {
				filled [ x , y ] = true;
			}
		}
		left = Cells * Cells;
		Finish_Fill ( );
	}

	/// <summary>
	/// Clears the cell under the pointer and its neighbours; Finish_Clear runs once, when at most Rest
	/// cells are left.
	/// </summary>
	void Update ( ) {
		if ( isClear || !canClear || !Input.GetMouseButton ( 0 ) || !Check_bool ( ) ) {
			return ;
		}
		Vector3 point = Camera.main.ScreenToWorldPoint ( Input.mousePosition );
		if ( !collider2D.OverlapPoint ( point ) ) {
			return ;
		}
		Bounds bounds = collider2D.bounds;
		int cx = (int) ( ( point.x - bounds.center.x ) / bounds.size.x * Cells + Cells / 2 );
		int cy = (int) ( ( point.y - bounds.center.y ) / bounds.size.y * Cells + Cells / 2 );
		for ( int x = cx - 1 ; x <= cx + 1 ; x ++ ) {
			for ( int y = cy - 1 ; y <= cy + 1 ; y ++ ) {
				if ( x >= 0 && x < Cells && y >= 0 && y < Cells && filled [ x , y ] ) {
					filled [ x , y ] = false;
					left --;
				}
			}
		}
		SpriteRenderer sr = GetComponent < SpriteRenderer > ( );
		if ( sr != null ) {
			Color col = sr.color;
			col.a = (float) left / ( Cells * Cells );
			sr.color = col;
		}
		if ( left <= Rest ) {
			isClear = true;
			Finish_Clear ( );
		}
	}

	public void setCanClear ( bool value ) {
		canClear = value;
	}

	public bool checkClear ( ) {
		return isClear;
	}

	public abstract bool Check_bool ( );

	public abstract void Before_Drawn ( );

	public abstract void Finish_Fill ( );

	public abstract void Finish_Clear ( );
}
