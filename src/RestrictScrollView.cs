/*
 * Records the object's local position in Start and, every frame, logs that recorded value next to
 * the current local position.
 */
using UnityEngine;

public class RestrictScrollView : MonoBehaviour {
    Vector3 vectorPosition;

    void Start ()
	{
        vectorPosition = new Vector3(transform.localPosition.x,transform.localPosition.y, transform.localPosition.z);
        Debug.Log("vector Position : "+vectorPosition);
	}
	
	void Update () 
	{
        Debug.Log("UPDATE vector Position : " + vectorPosition);
        Debug.Log("transform.localPosition : " + transform.localPosition);
    }
}
