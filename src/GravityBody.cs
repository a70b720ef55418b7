/*
 * Makes a rigidbody follow a chosen attracter instead of Unity gravity, applying its pull every
 * physics step.
 */
using UnityEngine;

public class GravityBody : MonoBehaviour 
{
	public GravityAttracter atrracter;

	Transform myTransform;

	void Start()
	{
        // With rotation frozen and global gravity off, the attracter's force is the only pull.
        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		gameObject.GetComponent<Rigidbody>().useGravity = false;

		myTransform = transform;
	}

	void FixedUpdate()
	{
		atrracter.Attract (myTransform);
	}
}
