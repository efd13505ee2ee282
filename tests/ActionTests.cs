/*
 * Drives combat, the rope, vehicles, traffic, the crosshair and flying through built levels and
 * checks the state that results. Each test begins with Level, acts through Move, Face or the
 * scripts' button methods, and lets time pass with Frames.Step or Frames.Run before asserting. A
 * destroyed object is checked with Assert.False on the object itself, which goes through the
 * stub's bool conversion, false once the object is destroyed or null.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class ActionTests : Play
{
	/// <summary>
	/// Looked up again on each read, so after a new Level it finds a Rope among the components that
	/// are live at that moment.
	/// </summary>
	static Rope Rope => Object.FindObjectOfType<Rope> ();

	static void Face (float x, float y, float z, Vector3 forward)
	{
		// The rotation is set before Move, so whatever Move sets off already sees the new facing;
		// the crosshair test relies on this.
		Scenes.Find ("Player").transform.rotation = Quaternion.LookRotation (forward);
		Move ("Player", x, y, z);
	}

	[Fact]
	public void PunchTakesThreeHealthOnlyDuringTheBlow ()
	{
		Level (1);
		var enemy = Object.FindObjectOfType<EnemyAI> ();
		// The punch is thrown before the enemy is moved into reach and still lands, so the hit is
		// judged while the blow lasts, not only when the button is pressed.
		Object.FindObjectOfType<MoveBehaviour> ().Punch ();
		Move ("Enemy", 0, 10, 1.8f);
		Assert.Equal (6, enemy.Health);
		Assert.True (Played (enemy.HitAudioSource, enemy.HitSound));
		Assert.Contains (Frames.Objects, g => g.name == "PunchParticle(Clone)");
		Frames.Run (1);
		Assert.Contains ("Hit", enemy.EnemyAnimator.triggers);
		// After a second the blow is over: moving the enemy out and back in costs no more health.
		Move ("Enemy", 0, 10, 30);
		Move ("Enemy", 0, 10, 1.8f);
		Assert.Equal (6, enemy.Health);
	}

	[Fact]
	public void KickHurtsThroughTheFootAndAPunchDoesNot ()
	{
		Level (1);
		var enemy = Object.FindObjectOfType<EnemyAI> ();
		var hero = Object.FindObjectOfType<MoveBehaviour> ();
		hero.Punch ();
		// At height 8.5 the first assert shows that a punch leaves the enemy's health at 9, while
		// the kick below lowers it to 6.
		Move ("Enemy", 0, 8.5f, 1.8f);
		Assert.Equal (9, enemy.Health);
		// The enemy is sent away and a second passes so that the punch is over before the kick.
		Move ("Enemy", 0, 10, 30);
		Frames.Run (1);
		hero.Kick ();
		Move ("Enemy", 0, 8.5f, 1.8f);
		Assert.Equal (6, enemy.Health);
		// triggers holds every trigger in order, so the hero's animator got exactly these two and
		// no others.
		Assert.Equal (new[] { "Punch", "Kick" }, hero.GetComponent<Animator> ().triggers);
	}

	[Fact]
	public void TheEnemyChasesAttacksAndDiesOnce ()
	{
		var game = Level (1);
		var enemy = Object.FindObjectOfType<EnemyAI> ();
		var limbs = enemy.EnemyRagdollScript.playerRoot;
		// Until it dies, the enemy's ragdoll limbs are kinematic, their colliders are off and its
		// agent has speed 0.
		Assert.All (limbs.GetComponentsInChildren (typeof (Rigidbody)), c => Assert.True (((Rigidbody)c).isKinematic));
		Assert.All (limbs.GetComponentsInChildren (typeof (Collider)), c => Assert.False (((Collider)c).enabled));
		Assert.Equal (0, enemy.agent.speed);
		Move ("Player", 0, 10, 22);
		Assert.True (enemy.EnemyAnimator.GetBool ("Run"));
		Frames.Run (0.5f);
		// Half a second of chase must bring the enemy to z between 26 and 29, toward the player at
		// z 22.
		Assert.InRange (enemy.transform.position.z, 26, 29);
		// At both 1.5 and 0.5 from the enemy the player is within attack range, so KickPunch stays
		// true.
		Move ("Player", 0, 10, enemy.transform.position.z - 1.5f);
		Assert.True (enemy.EnemyAnimator.GetBool ("KickPunch"));
		Move ("Player", 0, 10, enemy.transform.position.z - 0.5f);
		Assert.True (enemy.EnemyAnimator.GetBool ("KickPunch"));
		// One attack plus one frame takes the player's health to 98.
		enemy.FncAttack (true);
		Frames.Step ();
		Assert.Equal (98, GamePlay.Health);

		// Setting Health to 0 is enough: within a second Death plays, 30 points are scored, the
		// kill is counted once, the agent stops and the mini-map marker hides.
		enemy.Health = 0;
		Frames.Run (1);
		Assert.Contains ("Death", enemy.EnemyAnimator.triggers);
		Assert.Equal (30, GamePlay.Score);
		Assert.Equal (1, game.TotalEnemy);
		Assert.False (enemy.agent.enabled);
		Assert.True (enemy.GetComponent<bl_MiniMapItem> ().hidden);
		// The body is gone within the next 4.5 seconds.
		Frames.Run (4.5f);
		Assert.False (enemy);
	}

	[Fact]
	public void ThePoliceChasesAttacksOnlyWhenCloseAndDiesWithMoney ()
	{
		var game = Level (1);
		var police = Object.FindObjectOfType<PoliceMan> ();
		// The police stays idle until the player comes near; chasing sets the Run flag and an
		// agent speed of 5.
		Assert.False (police.EnemyAnimator.GetBool ("KickPunch"));
		Move ("Player", 30, 10, 5);
		Assert.True (police.EnemyAnimator.GetBool ("Run"));
		Assert.Equal (5, police.agent.speed);
		Move ("Player", police.transform.position.x, 10, police.transform.position.z + 1.5f);
		Assert.True (police.EnemyAnimator.GetBool ("KickPunch"));
		Move ("Player", police.transform.position.x, 10, police.transform.position.z + 0.5f);
		Assert.True (police.EnemyAnimator.GetBool ("KickPunch"));

		police.Health = 0;
		// For the police a single frame after Health reaches 0 is enough: the script disables
		// itself, plays Death and counts the kill.
		Frames.Step ();
		Assert.False (police.enabled);
		Assert.Contains ("Death", police.EnemyAnimator.triggers);
		Assert.Equal (1, game.TotalEnemy);
		Assert.True (police.GetComponent<bl_MiniMapItem> ().hidden);
		var money = Scenes.Find ("Money(Clone)");
		// The money is dropped 2 units along x from the body.
		Assert.Equal (police.transform.position.x + 2, money.transform.position.x);
		Frames.Run (5);
		Assert.False (police);
		// TotalEnemy is still 1 after the body is gone, so the kill is not counted twice.
		Assert.Equal (1, game.TotalEnemy);
	}

	[Fact]
	public void TheRopePullsAnEnemyInAndKillsItByRagdoll ()
	{
		var game = Level (4);
		var enemy = Object.FindObjectOfType<EnemyAI> ();
		// From (0, 10, 20) facing +z, Rayhit's aim reaches the level-4 enemy.
		Face (0, 10, 20, Vector3.forward);
		Rope.Rayhit ();
		// Each Rayhit uses one rope: 10 becomes 9, and the counter text follows.
		Assert.Equal (9, Rope.RopeCount);
		Assert.Equal ("9", Rope.RopeCountText.text);
		Assert.True (Rope.lineRenderer.enabled);
		Assert.True (Object.FindObjectOfType<AimBehaviour> ().aim);
		Assert.False (Rope.PowerButton.interactable);
		// Once caught, the enemy loses its agent and animator and its ragdoll colliders switch on;
		// score and kill count change at once, not at the end of the pull.
		Assert.False (enemy.agent.enabled || enemy.EnemyAnimator.enabled);
		Assert.All (enemy.EnemyRagdollScript.playerRoot.GetComponentsInChildren (typeof (Collider)), c => Assert.True (((Collider)c).enabled));
		Assert.Equal (30, GamePlay.Score);
		Assert.Equal (1, game.TotalEnemy);
		// Two seconds pull the enemy to within 3.8 of LockPlayerLeftSide, remove its Rigidbody and
		// enable the power button again; the slider reads 40 to 60 and drains to 0 over 2.5 more
		// seconds, with animator layer 2 back at weight 0.
		Frames.Run (2);
		Assert.False (enemy.GetComponent<Rigidbody> ());
		Assert.InRange (Vector3.Distance (enemy.transform.position, Rope.LockPlayerLeftSide.transform.position), 0, 3.8f);
		Assert.True (Rope.PowerButton.interactable);
		Assert.InRange (Rope.PowerSlider.value, 40, 60);
		Frames.Run (2.5f);
		Assert.Equal (0, Rope.PowerSlider.value);
		Assert.Equal (0, Rope.Anim.GetLayerWeight (2));
	}

	[Fact]
	public void TheRopePullsACarInWithOneCarSoundAndTheLastRopeLeavesTheButtonOff ()
	{
		Level (4);
		// Two ropes are left: the car takes one and the enemy later takes the last.
		Rope.RopeCount = 2;
		var car = Scenes.Find ("Car");
		car.GetComponent<NavMeshAgent> ().enabled = false;
		Face (-30, 10, -10, Vector3.forward);
		Rope.Rayhit ();
		Assert.Equal (1, Rope.RopeCount);
		// Being caught by the rope switches on the car's DestroyVehicle.
		Assert.True (car.GetComponent<DestroyVehicle> ().enabled);
		Frames.Run (2);
		Assert.InRange (Vector3.Distance (car.transform.position, Rope.LockPlayerLeftSide.transform.position), 0, 3.8f);
		Assert.True (Rope.PowerButton.interactable);
		// Single with a value counts only entries equal to CarClip, so exactly one car clip has
		// played, whatever else is in the list.
		Assert.Single (Rope.Audiosource.oneShots, Rope.CarClip);

		var wreck = car.GetComponent<DestroyVehicle> ();
		Assert.False (wreck.Smoke.activeSelf);
		// A new box collider at the car's position gives one frame of contact, which starts the
		// smoke and the car sound.
		var wall = new GameObject ("Wall");
		wall.AddComponent<BoxCollider> ();
		wall.transform.position = car.transform.position;
		Frames.Step ();
		Assert.True (wreck.Smoke.activeSelf);
		Assert.True (car.GetComponent<CarSound> ().Audio.isPlaying);
		// 1.6 seconds after the crash the car has exploded and burns.
		Frames.Run (1.6f);
		Assert.True (wreck.Explosion.activeSelf && wreck.Fire.activeSelf);

		var enemy = Object.FindObjectOfType<EnemyAI> ();
		Face (0, 10, 20, Vector3.forward);
		Rope.Rayhit ();
		// The last rope brings the count to 0; after the pull the button stays off, and pulling an
		// enemy adds no car clip.
		Assert.Equal (0, Rope.RopeCount);
		Frames.Run (2);
		Assert.InRange (Vector3.Distance (enemy.transform.position, Rope.LockPlayerLeftSide.transform.position), 0, 3.8f);
		Assert.False (Rope.PowerButton.interactable);
		Assert.False (enemy.GetComponent<Rigidbody> ());
		Assert.Single (Rope.Audiosource.oneShots, Rope.CarClip);
	}

	[Fact]
	public void AVehicleSmokesFromTheEighthHitAndExplodesAtTheFifteenth ()
	{
		Level (1);
		var wreck = Object.FindObjectOfType<DestroyVehicle> ();
		// The script is switched on and given one frame before any hit.
		wreck.enabled = true;
		Frames.Step ();
		// Seven hits leave no smoke and the eighth starts it; six more make fourteen with no
		// explosion, and the fifteenth explodes.
		for (int i = 0; i < 7; i++)
			wreck.GetHit ();
		Assert.False (wreck.Smoke.activeSelf);
		wreck.GetHit ();
		Assert.True (wreck.Smoke.activeSelf);
		for (int i = 0; i < 6; i++)
			wreck.GetHit ();
		Assert.False (wreck.Explosion.activeSelf);
		wreck.GetHit ();
		Assert.True (wreck.Explosion.activeSelf && wreck.Fire.activeSelf && wreck.Audiosource.isPlaying);
		// The stub's AddForce adds straight to velocity, so the signs show FL flung toward -x and
		// BR toward +x.
		Assert.True (wreck.FL.GetComponent<Rigidbody> ().velocity.x < 0 && wreck.BR.GetComponent<Rigidbody> ().velocity.x > 0);
		Assert.True (wreck.Components.GetComponent<BoxCollider> ().enabled);
		// Assert.Same holds because the stub's material getter returns the shared material itself.
		Assert.Same (wreck.Burnt, wreck.Components.GetComponent<MeshRenderer> ().material);
		// A sixteenth hit leaves a single Rigidbody under Components.
		wreck.GetHit ();
		Assert.Single (wreck.Components.GetComponentsInChildren (typeof (Rigidbody)));
		// The burnt car lasts past 6.9 seconds and is gone by 7.1.
		Frames.Run (6.9f);
		Assert.True (wreck);
		Frames.Run (0.2f);
		Assert.False (wreck);
	}

	[Fact]
	public void TrafficLoopsItsWaypointsAndWaitsForWhoeverIsInFront ()
	{
		Level (1);
		var car = Object.FindObjectOfType<MoveObjects> ();
		var agent = car.GetComponent<NavMeshAgent> ();
		var walker = Object.FindObjectOfType<HumanAI> ();
		// Car and walker both head for their first waypoint at the start; after 9 seconds the car
		// aims at point 0 again, so it has looped, and stands at z 30 to 40.
		Assert.Equal (car.points[0].position.z, agent.destination.z);
		Assert.Equal (walker.Points[0].position.x, walker.GetComponent<NavMeshAgent> ().destination.x);
		Frames.Run (9);
		Assert.Equal (car.points[0].position.z, agent.destination.z);
		Assert.InRange (car.transform.position.z, 30, 40);

		var wheel = car.transform.GetChild (0);
		// The player 3 units ahead of the car in z halts it: the agent and all four wheelRotate
		// scripts go off, and for a second neither the car's z nor the wheel's rotation changes.
		Move ("Player", -30, 10, car.transform.position.z + 3);
		Assert.False (agent.enabled);
		Assert.All (Enumerable.Range (0, 4), i => Assert.False (car.transform.GetChild (i).GetComponent<wheelRotate> ().enabled));
		var (at, turned) = (car.transform.position, wheel.rotation);
		Frames.Run (1);
		Assert.Equal (at.z, car.transform.position.z);
		Assert.Equal (turned.x, wheel.rotation.x);
		// Once the player leaves, agent and wheels resume, and a single frame turns the wheel.
		Move ("Player", 0, 10, 0);
		Assert.True (agent.enabled && car.transform.GetChild (3).GetComponent<wheelRotate> ().enabled);
		Frames.Step ();
		Assert.NotEqual (turned.x, wheel.rotation.x);

		// Seven seconds later the walker heads for its first point again, with x past -28.
		Frames.Run (7);
		Assert.Equal (walker.Points[0].position.x, walker.GetComponent<NavMeshAgent> ().destination.x);
		Assert.True (walker.transform.position.x > -28);
	}

	[Fact]
	public void TheCrosshairIsRedOnAnEnemyOrCarAndWhiteElsewhere ()
	{
		Level (1);
		var crosshair = Object.FindObjectOfType<crosshairR> ();
		Move ("Player", 0, 10, 20);
		// With no Face call the player keeps the facing Level gave it; at (0, 10, 20) the
		// crosshair is on a target and red, and at the origin it is white.
		Assert.True (crosshair.iscrosshair);
		Assert.Equal (Color.red, crosshair.cross.color);
		Move ("Player", 0, 10, 0);
		Assert.False (crosshair.iscrosshair);
		Assert.Equal (Color.white, crosshair.cross.color);
		// From (-30, 10, -10) facing +z the crosshair finds the car that the rope pulls from the
		// same spot.
		Face (-30, 10, -10, Vector3.forward);
		Assert.True (crosshair.iscrosshair);
	}

	[Fact]
	public void FlyingSwitchesGravityOff ()
	{
		Level (2);
		var body = Scenes.Find ("Player").GetComponent<Rigidbody> ();
		Object.FindObjectOfType<FlyBehaviour> ().Fly ();
		Assert.True (FlyBehaviour.SpiderFly);
		Assert.False (body.useGravity);
		// Fly toggles: the first call sets SpiderFly and turns gravity off, the second turns
		// gravity back on.
		Object.FindObjectOfType<FlyBehaviour> ().Fly ();
		Assert.True (body.useGravity);
	}
}
