using UnityEngine;

/// <summary>
/// Draws a two-point line between startPoint and endPoint using a LineRenderer on the same
/// GameObject.
/// </summary>
public class Liner : MonoBehaviour {

	LineRenderer lineRender;
	public Transform startPoint;
	public Transform endPoint;
	// Use this for initialization
	void Start () {
		// Needs a LineRenderer on this GameObject; otherwise lineRender is null and the calls
		// below throw. Both Transforms must also be assigned.
		lineRender = GetComponent<LineRenderer>();
		// Position 0 is set only once here, so later movement of startPoint is not reflected.
		lineRender.SetPosition (0, startPoint.position);
		
	}
	
	// Update is called once per frame
	void Update () {
		// Position 1 follows endPoint every frame.
		lineRender.SetPosition (1, endPoint.position);
		
	}
}
