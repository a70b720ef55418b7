/*
 * Pulls a body toward this object: the outward unit direction times the negative gravity gives an
 * inward force.
 */
using UnityEngine;

public class GravityAttracter : MonoBehaviour 
{
	public float gravity = -10;

	public void Attract(Transform body)
	{
		Vector3 gravityUp  = (body.position - transform.position).normalized;

		body.GetComponent<Rigidbody>().AddForce(gravityUp * gravity);
	}
}
