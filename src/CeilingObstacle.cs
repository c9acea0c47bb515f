/*
 * Obstacle variant whose rigidbody gets strong negative gravity, pulling it upward.
 */
using UnityEngine;

public class CeilingObstacle : Obstacle {
	override protected void SetupSpecial()
	{
		rig.gravityScale = -100;
	}
}
