/*
 * Queues items for the round, moving each in turn to spawnPos. Static NextItems, called by the
 * item checkers, drops the finished front item and brings in the next. When none remain it spawns
 * three win effects and shows nextBtn. Start copies scene references into static fields for these
 * static methods, so it must run before any NextItems call.
 */
using UnityEngine;
using System.Collections.Generic;

public class Play2Manager : MonoBehaviour {
	
	public List < GameObject > items;
	public static List < GameObject > tempItems = null;
	public Transform spawnPos;
	static Transform tempPos;
	
	bool isStart;

	public GameObject effectWin;
	public GameObject nextBtn;

	static bool isDone;
	
	static GameObject myE;
	static GameObject myB;
	
	void Start ( ) {
		isStart 	= false;
		isDone 		= false;
		// Copying the list means removing finished items leaves the inspector list intact.
		tempItems 	= new List < GameObject >( items );
		tempPos 	= spawnPos; 
		myE 		= effectWin;
		myB 		= nextBtn;
	}
	
	void Update ( ) {
		if ( !isStart ) {
			isStart = true;
			iTween.MoveTo ( tempItems[ 0 ] , tempPos.position , 2f);
			tempItems[ 0 ].GetComponent < Drag > () .UpdateStartPos ( tempPos.localPosition ) ;
		}
	}
	
	public static void NextItems ( ) {
		if ( isDone ) {
			return ;
		}
		if ( tempItems.Count > 0 ) {
			tempItems.RemoveAt ( 0 );
			if ( tempItems.Count == 0 ) {
				isDone = true;
				SpawnEffect ( );
				EndGame ( );
			} else {
				iTween.MoveTo ( tempItems[ 0 ] , tempPos.position , 2f);
				tempItems[ 0 ].GetComponent < Drag > ().UpdateStartPos( tempPos.localPosition ) ;	
			}
		}
	}
	
	static void SpawnEffect ( ) {
		for ( int i = 0 ; i < 3 ; i ++ ) {
			Instantiate ( myE , new Vector3 ( Random.Range ( -3 , 3 ) , Random.Range ( -3 , 3 ) , 0) , Quaternion.identity );
		}
	}
	
	static void EndGame ( ) {
		if ( myB != null ) {
			myB.SetActive ( true );
		}
	}
	
}
