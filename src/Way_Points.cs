/*
 * Moves this object along the nodes of a PathWay. It steers toward objectToMoveTowards and moves
 * on to the next node once within 2 units of it. Each frame it also plays a running animation
 * chosen by the object's name. setNewPath and setCustomStartNode load a path or choose a start
 * node. Movement only happens while follow is true, which setCustomStartNode sets and setNewPath
 * clears.
 */
using UnityEngine;

public class Way_Points : MonoBehaviour {

    public  Transform objectToMoveTowards;
    public PathWay path;
	public float speed;
	public float turnSpeed ;
	public int currentNodeIndex ;
	Transform currentNodeTrasform;
	public bool isCustomStart=false;

	bool follow=true;
	
	public Way_Points()
	{
		
	}
	
	void start()
	{
		follow=false;
		Debug.Log("TrainWayPointFollow starts");
		if(isCustomStart)
		{
			setCustomStartNode(objectToMoveTowards.gameObject);
		}
		else
		{
			currentNodeTrasform=path.nodes[currentNodeIndex].transform;  
			
			                                    
		}

	}

	// Update is called once per frame
	void Update () 
	{
		if(gameObject.name.Equals("LION") || gameObject.name.Equals("BEAR") || gameObject.name.Equals("HIPPOPOTAMUS"))
		{
			gameObject.GetComponent<Animation>().Play("run");
		}
		if(gameObject.name.Equals("Deer"))
		{
			gameObject.GetComponent<Animation>().Play("RunLoop");
		}
		if(gameObject.name.Equals("ZEBRA"))
		{
			gameObject.GetComponent<Animation>().Play("galop");
		}
		if(gameObject.name.Equals("cheetahh"))
		{
			gameObject.GetComponent<Animation>().Play("Slow Run");
		}
		if(gameObject.name.Equals("panther"))
		{
			gameObject.GetComponent<Animation>().Play("Slow Run");
		}
		if(gameObject.name.Equals("ELEPHANT"))
		{
			gameObject.GetComponent<Animation>().Play("ambleTuskAttack");
		}
		if(gameObject.name.Equals("Wolf"))
		{
			gameObject.GetComponent<Animation>().Play("Run");
		}
		if(gameObject.name.Equals("Fox"))
		{
			gameObject.GetComponent<Animation>().Play("run_fast");
		}

		if(follow) {
						
			// Both factors are clamped to 1. With speed 10 at 0.02 s a frame the object moves 0.2
			// units, and a step never exceeds one unit.
			float dampenedSpeed = Mathf.Clamp01(turnSpeed * Time.deltaTime);

			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(objectToMoveTowards.position - transform.position), dampenedSpeed);
			
			float distance = Mathf.Clamp01(speed * Time.deltaTime);
			transform.position += transform.forward * distance;
			
			checkAndChangeNextNode();
		}
	}
	
	void checkAndChangeNextNode()
	{
		// On the last node of a non-circular path, follow switches off and the object stops.
		if((transform.position-path.nodes[currentNodeIndex].transform.position).magnitude<2.0f)
		{
			if(currentNodeIndex == path.nodes.Length - 1)
			{
				follow=false;
				return;
			}
			currentNodeIndex++;
			objectToMoveTowards=path.nodes[currentNodeIndex];
		}
		
		// On a circular path the index wraps to 0 as soon as it reaches the last node, in the same
		// frame, so the target jumps to node 0 before the last node is reached.
		if(path.isCircular){
			if(path.nodes.Length - 1 == currentNodeIndex)
			{
				currentNodeIndex=0;
				objectToMoveTowards=path.nodes[currentNodeIndex];
				currentNodeTrasform=path.nodes[currentNodeIndex].transform;
			}
		}
		
	}






    
	public void setNewPath(PathWay path_)
	{
		Debug.Log("setting New Path for"+gameObject.name);
		path=path_;
		currentNodeIndex=0;
		objectToMoveTowards=path.nodes[currentNodeIndex];
		currentNodeTrasform=path.nodes[currentNodeIndex].transform;
		follow=false;

	}

	public void setCustomStartNode(GameObject customStartNode)
	{
		Debug.Log("setting new path with custom node");
		// Nodes are matched by name and the first match wins; if none matches, the index and
		// target are kept, but follow still turns on.
		for(int i=0;i<path.nodes.Length;i++)
		{
			if(customStartNode.name==path.nodes[i].name)
			{
				Debug.Log("---->customNodeIndex:"+i);
				currentNodeIndex=i;
				objectToMoveTowards=path.nodes[i];
				currentNodeTrasform=objectToMoveTowards.transform;
				break;
			}
		}
		follow=true;
	}

}
