/*
 * Each frame, casts up to 10 units toward origin and, on a Cube-tagged hit, aligns the object's up
 * with the surface normal.
 */
using UnityEngine;

public class StickToGround : MonoBehaviour 
{
	public Transform origin;

	Ray ray;
	RaycastHit hit;

	Rigidbody rb;

	// Update is called once per frame
	void Update ()
	{
		ray = new Ray(transform.position, (origin.position - transform.position));

		if(Physics.Raycast(ray, out hit, 10))
		{
			if (hit.collider.gameObject.tag == "Cube") 
			{
				transform.rotation = Quaternion.LookRotation(Vector3.Cross (transform.right, hit.normal), hit.normal);
			}
		}
	}
}
