/*
 * Obstacle variant whose rigidbody gets strong positive gravity, pinning it downward.
 */
using UnityEngine;

public class FloorObstacle : Obstacle {
	override protected void SetupSpecial()
	{
		rig.gravityScale = 100;
	}
}
