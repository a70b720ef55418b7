using UnityEngine;

public class CMath 
{
	public static float GetAngle(Vector3 angle1, Vector3 angel2)
	{		
		// Vector3.Angle gives 0 to 180; the cross product's y sign turns it into -180 to 180 about
		// y.
		float angle = Vector3.Angle(angle1, angel2);
		
		if(Vector3.Cross(angle1, angel2).y < 0) 
			angle = -angle;

		return angle;				
	}

	public static float GetPercentage(float number)
	{
		// For example, 4 gives 25; 0 gives infinity.
		return 100/number;
	}
}
