/*
 * Flies this object along a grid path: Start gets waypoints from Program.Main, then each run of
 * fly lerps to the next waypoint over two seconds while aiming SmoothLookAt between the two after
 * it, and restarts itself through Invoke.
 */
using UnityEngine;
using System.Collections;
using Tests;
using System.Collections.Generic;

public class AStarRunner : MonoBehaviour
{
	public Transform prefab;

	LineRenderer lineRenderer;
	Texture2D tex;
	// Use this for initialization
	void Start ()
	{

		lineRenderer = GetComponent<LineRenderer> ();

		tex = new Texture2D (10, 10);
		GetComponent<Renderer> ().material.mainTexture = tex;
		GetComponent<Renderer> ().material.mainTexture.filterMode = FilterMode.Point;	

		arr=Program.Main (tex, prefab, lineRenderer);

		transform.position = arr [0];
		flystart ();
	}


	Vector3[] arr;
	float t;
	int p=0;
	bool isMoving = false;
	Vector3 startPosition, endPosition;

	void flystart(){
		StartCoroutine (fly ());
	}

	IEnumerator fly ()
	{  

		startPosition=transform.position;
		endPosition = arr [p];
		isMoving = true;
		t = 0.0f;
		SmoothLookAt smooth = GetComponent<SmoothLookAt> ();
		while (t < 1.0f) {
			t += Time.deltaTime * 0.5f;
			transform.position = Vector3.Lerp (startPosition, endPosition, t);
			smooth.target = Vector3.Lerp (arr[p+1],arr[p+2],t); 
			yield return null;	
			}

		// fly reads arr[p+2], so p stops at Length-3, the last path point; Program.Main appends
		// two extra points so this index exists.
		if(p<arr.Length-3){
			p=p+1;
			Invoke ("flystart", 0.0f);
		}
		 isMoving = false;			

			yield return 0;
		}
			
	
}
