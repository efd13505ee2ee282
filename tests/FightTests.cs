using UnityEngine;
using Xunit;

public class FightTests : Play
{
	[Fact]
	public void PunchTakesThreeHealthOnlyDuringTheBlow ()
	{
		Level (1);
		var enemy = Object.FindObjectOfType<EnemyAI> ();
		Object.FindObjectOfType<MoveBehaviour> ().Punch ();
		Move ("Enemy", 0, 10, 1.8f);
		Assert.Equal (6, enemy.Health);
		Assert.True (Played (enemy.HitAudioSource, enemy.HitSound));
		Assert.Contains (Frames.Objects, g => g.name == "PunchParticle(Clone)");
		Frames.Run (1);
		Move ("Enemy", 0, 10, 30);
		Move ("Enemy", 0, 10, 1.8f);
		Assert.Equal (6, enemy.Health);
	}
}
