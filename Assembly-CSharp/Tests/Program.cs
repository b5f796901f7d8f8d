/*
 * Builds a random 20-cube World, blocking about 30% of cells (about 79% on the z = 5 layer) and
 * placing a prefab at each. It then finds a path from the origin to (19,19,19), draws it with the
 * LineRenderer, and returns its cells, shifted half a cell, as the waypoints AStarRunner flies.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tests
{
    class Program: MonoBehaviour
    {
		public static Vector3[] Main (Texture2D tex, Transform prefab,LineRenderer lineRenderer)
		{
			World world = new World (20, 20, 20);

			Vector3 offset=new Vector3(0.5f,0.5f,0.5f);
			offset = Vector3.zero;

			for (int x = 0; x < world.Right; x++) {
				for (int y = 0; y < world.Top; y++) {
					for (int z = 0; z < world.Back; z++) {
						if (UnityEngine.Random.value > 0.7f ||(z==5 && UnityEngine.Random.value>0.3f)) {
							
							world.MarkPosition (new Point3D (x, y, z), true);
							Instantiate (prefab, new Vector3 (x, y, z) + offset, Quaternion.identity);
						}
					}
				}
			}

			
			// With no way through, the path is the start alone and the flyer stays there.
			SearchNode path = PathFinder.FindPath (world, Point3D.Zero, new Point3D (19, 19, 19)) ?? new SearchNode (Point3D.Zero, 0, 0, null);

			List<Vector3> l = new List<Vector3> ();

			int length = 1;
			lineRenderer.SetVertexCount (length);

			offset = new Vector3 (0.5f, 0.5f, 0.5f);

			lineRenderer.SetPosition (length - 1, Vector3.zero+offset);
			l.Add (Vector3.zero + offset);

			// Walks the chain from the start node; the vertex count grows by one before each new
			// position is set.
			while (path.next!=null) {
				int[] arr = path.next.position.ToArray ();

				Debug.Log ("x:"+arr[0]+" y:"+ arr[1]+" z:" +arr[2]);

				path = path.next;
				int x=arr [0];
				int y=arr [1];
				int z=arr [2];

				length++;
				lineRenderer.SetVertexCount (length);
				lineRenderer.SetPosition (length-1,new Vector3(x,y,z)+offset);
				l.Add (new Vector3 (x, y, z)+offset);

			}
			int[] result = path.position.ToArray ();
			int x1 = result [0];
			int y1 = result [1];
			int z1 = result [2];

			// Two points past the goal, e.g. (20,20,20) and (20.5,20.5,20.5) for (19,19,19), give
			// AStarRunner's look-ahead something to aim at.
			l.Add (new Vector3 (x1, y1, z1)+offset*2);
			l.Add (new Vector3 (x1, y1, z1)+offset*3);

			return l.ToArray();
		}

    }
}
