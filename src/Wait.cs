/*
 * Cached WaitForSeconds delays reused by every coroutine that yields them, so repeated waits
 * create no new objects. Their lengths match the tween durations used alongside them.
 */
using UnityEngine;

public class Wait {
	
	public static WaitForSeconds POINT_ONE_SECOND = new WaitForSeconds(0.1f);
	public static WaitForSeconds POINT_TWO_SECOND = new WaitForSeconds(0.2f);
	public static WaitForSeconds POINT_THREE_SECOND = new WaitForSeconds(0.3f);
	public static WaitForSeconds POINT_FIVE_SECOND = new WaitForSeconds(0.5f);
	public static WaitForSeconds POINT_SEVEN_SECOND = new WaitForSeconds(0.7f);
	public static WaitForSeconds ONE_SECOND = new WaitForSeconds(1.0f);
}
