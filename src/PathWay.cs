/*
 * Builds a node list from the child transforms at start, then every frame, in edit mode too, draws
 * magenta debug lines between consecutive nodes.
 */
using UnityEngine;
[ExecuteInEditMode]
public class PathWay : MonoBehaviour {

	public Transform[] nodes;
	public bool isCircular;
	// Use this for initialization
	void Start () {
		Transform[] allChildren = GetComponentsInChildren<Transform>();
		// Element 0 of GetComponentsInChildren is this object's own transform, so it is skipped
		// and only children become nodes.
		nodes = new Transform[allChildren.Length-1];
		for(int i=0;i<nodes.Length;i++)
		{
			nodes[i] = allChildren[i+1];
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// With isCircular the loop runs one extra segment, and the modulo wraps the last node back
		// to node 0.
		for(int i=0;i<(isCircular ? nodes.Length : nodes.Length-1);i++)
		{
			Debug.DrawLine(nodes[i].position-Vector3.down,nodes[(i+1)%nodes.Length].position-Vector3.down,Color.magenta);
		}
	
	}
}
