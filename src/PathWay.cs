using UnityEngine;

[ExecuteInEditMode]
public class PathWay : MonoBehaviour {

		public Transform[] nodes;
		public bool isCircular =false;

		// Use this for initialization
		void Start () {
				// GetComponentsInChildren also returns this object's own transform first, so it is
				// skipped and only the child nodes are kept.
				Transform [] allNodes = GetComponentsInChildren<Transform>();
				nodes = new Transform[allNodes.Length-1];

				for(int i=0 ; i<nodes.Length;i++)
				{
						nodes[i] = allNodes[i+1];
				}
		}
	
		// Update is called once per frame
		void Update () {
				// The closing segment from the last node back to the first is drawn only when
				// isCircular is set.
				for(int i=0 ; i<(isCircular ? nodes.Length : nodes.Length-1) ; i++)
				{		
						// Subtracting Vector3.down raises each line by one unit so it stays
						// visible above the nodes.
						Debug.DrawLine(nodes[i].position - Vector3.down , nodes[(i+1) % nodes.Length].position - Vector3.down , Color.magenta);	
				}
		}
}
