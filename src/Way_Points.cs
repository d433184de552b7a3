using UnityEngine;

/// <summary>
/// While enabled, moves its object along the PathWay's nodes at speed, facing the node it heads for.
/// </summary>
public class Way_Points : MonoBehaviour {

	public PathWay pathWay;
	public float speed = 20f;
	int currentNode;

	void Update () {
		if(currentNode >= pathWay.nodes.Length){
			return;
		}
		Vector3 target = pathWay.nodes[currentNode].position;
		transform.LookAt(target);
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		if(transform.position == target){
			currentNode++;
			if(pathWay.isCircular && currentNode == pathWay.nodes.Length){
				currentNode = 0;
			}
		}
	}
}
