/*
 * On activation sets Runner speed to its MaxSpeed, then destroys itself.
 */
using UnityEngine;

public class SpeedPowerup : Powerup
{
	protected override void SubActivate ()
	{
		player.Speed = player.MaxSpeed;

		Destroy(gameObject);
	}
}
