/*
 * Powerup that, once activated, attaches to the player and keeps the player invincible. Its sprite
 * fades over InvincibleTime seconds, and then it clears invincibility and destroys itself.
 * Activation flips autoLogic to false, which is what lets SubUpdate run the countdown.
 */
using UnityEngine;

public class InvinciblePowerup : Powerup {

	// Time to be invincible, fading out
	public float InvincibleTime = 10f;

	private float currentTime;

	private SpriteRenderer spriteRenderer;
	private Color startColor;

	protected override void SubStart()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
		startColor = spriteRenderer.color;
	}

	protected override void SubUpdate()
	{
		if (!autoLogic)
		{
			player.IsInvincible = true;

			// The factor falls from 1 to 0; with 10 seconds in total and 4 left it is 0.4.
			var factor = currentTime / InvincibleTime;

			spriteRenderer.color = factor * startColor;
			
			currentTime -= Time.deltaTime;

			if (currentTime < 0)
			{
				player.IsInvincible = false;

				Destroy(this.gameObject);
			}
		}
	}

	protected override void SubActivate()
	{
		if (autoLogic)
		{
			GetComponent<Animator>().Play("InvinciblePowerupActive");
			
			transform.parent = player.transform;
			transform.localPosition = new Vector3(0,0, 1);

			autoLogic = false;

			currentTime = InvincibleTime;
		}
	}
}
