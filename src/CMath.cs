/*
 * Vector3.Angle gives an unsigned 0–180 degree angle, which is negated when the cross product's y
 * is negative; GetPercentage returns 100 divided by number.
 */
using UnityEngine;

public class CMath 
{
	public static float GetAngle(Vector3 from, Vector3 to)
	{		
		float angle = Vector3.Angle(from, to);
		
		if(Vector3.Cross(from, to).y < 0) 
			angle = -angle;

		return angle;				
	}

	public static float GetPercentage(float number)
	{
		return 100/number;
	}
}
