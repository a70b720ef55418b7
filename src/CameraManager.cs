/*
 * Each frame a ray along the main camera's forward direction looks for a collider on
 * arrowLayerMask. The first frame it hits an object with Arrows other than currentArrow, Show is
 * called with targetRotation, so each face is shown once until another is hit. RotateTo only
 * changes targetRotation, and LateUpdate eases the transform toward it.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
	private Quaternion targetRotation = Quaternion.Euler (Vector3.zero);
	public Camera mainCamera;
	public Vector3 center = Vector3.zero;
	public float floorDetectionRayDistance = 5f;
	public float rotateSpeed = 1f;
	public float shakingSpeed = 4f;
	public static float shakingDurationOnDestroy = 0.4f;
	public static float shakingMagnitudeOnDestroy = 0.5f;
	public LayerMask arrowLayerMask ;
	bool isChanged;
	private GameObject currentArrow;

	void Start ()
	{
		Init ();
	}

	private void Init () {
		mainCamera = Camera.main;
	}

	void Update() {
		DetectFloor ();
	}

	void LateUpdate() {
		// t is smoothDeltaTime times rotateSpeed, so each frame covers a fraction of the remaining
		// angle: about 1/60 at 60 fps with rotateSpeed 1.
		gameObject.transform.localRotation = Quaternion.Slerp (gameObject.transform.rotation, targetRotation, Time.smoothDeltaTime * rotateSpeed);
	}

	private void DetectFloor () {
		RaycastHit hit;
		Ray ray = new Ray(mainCamera.transform.position,mainCamera.transform.forward);

	
		if (Physics.Raycast (ray, out hit, floorDetectionRayDistance,arrowLayerMask)) {

			if(hit.collider.gameObject.GetComponent<Arrows>()!=null 
			   && currentArrow!=hit.collider.gameObject) {
				hit.collider.gameObject.GetComponent<Arrows>().Show(targetRotation);
				currentArrow=hit.collider.gameObject;
			}

		}
	}

	public void DoShake(float duration, float magnitude) {
		StartCoroutine(Action.DoShake(gameObject,duration,magnitude,shakingSpeed));
		
	}

		
	public void RotateTo(Vector3 direction){
		targetRotation = Quaternion.RotateTowards (targetRotation, targetRotation * Quaternion.Euler (direction), 90);
	}
}
