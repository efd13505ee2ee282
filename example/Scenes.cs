using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Water;

/// <summary>
/// Builds the game's scenes in code, as the engine does when it loads a scene file: the real
/// components, with every field the scripts read wired to an object. Build index 1 is the menu,
/// 2 gameplay, 3 the character shop.
/// </summary>
public static class Scenes
{
	/// <summary>Clears the scene open, then loads one through the engine stand-in, so the loaded level is recorded.</summary>
	public static void Open (int index)
	{
		Frames.Clear ();
		Frames.OnLoad = Build;
		Application.LoadLevel (index);
		Frames.Step ();
	}

	public static void Build (int index)
	{
		if (index == 1)
			Menu ();
		else if (index == 2)
			Gameplay ();
		else if (index == 3)
			Shop ();
	}

	public static GameObject Find (string name) => Frames.Objects.First (g => g.name == name);

	static GameObject Make (string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		var go = new GameObject (name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, z);
		go.SetActive (active);
		return go;
	}

	/// <summary>A trigger box of the given size with the script on its object.</summary>
	static T Box<T> (GameObject go, float size) where T : Component
	{
		var box = go.AddComponent<BoxCollider> ();
		box.size = Vector3.one * size;
		box.isTrigger = true;
		return go.AddComponent<T> ();
	}

	/// <summary>
	/// Gives every unset public GameObject, engine component and asset field a new object of its
	/// own, as a scene file would; the scripts' own components are wired by hand.
	/// </summary>
	static T Fill<T> (T script) where T : Component
	{
		foreach (var f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			var type = f.FieldType;
			if (f.GetValue (script) != null || !typeof (UnityEngine.Object).IsAssignableFrom (type) || typeof (MonoBehaviour).IsAssignableFrom (type))
				continue;
			if (type == typeof (GameObject))
				f.SetValue (script, new GameObject (f.Name));
			else if (type == typeof (Transform))
				f.SetValue (script, new GameObject (f.Name).transform);
			else if (typeof (Component).IsAssignableFrom (type))
				f.SetValue (script, new GameObject (f.Name).AddComponent (type));
			else {
				var asset = (UnityEngine.Object)Activator.CreateInstance (type);
				asset.name = f.Name;
				f.SetValue (script, asset);
			}
		}
		return script;
	}

	static Button ButtonObject (string name, bool active = true) => Make (name, active: active).AddComponent<Button> ();

	static void Menu ()
	{
		var menu = Make ("MenuManager").AddComponent<MenuManager> ();
		menu.VideoButton = ButtonObject ("VideoButton").gameObject;
		Fill (menu);

		var story = Make ("Story").AddComponent<Text> ();
		story.text = "The city is in danger. Fly over it, fight its gangsters and save its people.";
		story.gameObject.AddComponent<typewriter> ().PlayButton = ButtonObject ("PlayButton");

		var volume = Make ("Volume");
		volume.AddComponent<AudioSource> ();
		Fill (volume.AddComponent<VolumeControl> ());
	}

	static void Shop ()
	{
		var shop = Make ("PlayerSelection").AddComponent<PlayerSelection> ();
		shop.animation = shop.gameObject.AddComponent<Animation> ();
		shop.ButtonN = new[] { ButtonObject ("Next1"), ButtonObject ("Next2", false) };
		shop.ButtonP = new[] { ButtonObject ("Previous1", false), ButtonObject ("Previous2", false) };
		shop.SelectButton = Enumerable.Range (1, 3).Select (i => ButtonObject ("Select" + i, false)).ToArray ();
		shop.BuyP1 = ButtonObject ("BuyP1", false);
		shop.BuyP2 = ButtonObject ("BuyP2", false);
		shop.BuyP3 = ButtonObject ("BuyP3", false);
		shop.Lock1 = Make ("Lock1", active: false);
		shop.Lock2 = Make ("Lock2", active: false);
		shop.Lock3 = Make ("Lock3", active: false);
		shop.SuccessPanel = Make ("SuccessPanel", active: false);
		shop.SorryPanel = Make ("SorryPanel", active: false);
		shop.player = Enumerable.Range (1, 3).Select (i => Make ("Player" + i, active: i == 1)).ToArray ();
		shop.VideoButton = ButtonObject ("VideoButton").gameObject;
		Fill (shop);

		var hero = Make ("Hero");
		hero.tag = "Player";
		Make ("HeroSkin", hero.transform).AddComponent<SkinnedMeshRenderer> ();
		var preview = Make ("Preview").AddComponent<PlayerTexture> ();
		Make ("PreviewSkin", preview.transform).AddComponent<SkinnedMeshRenderer> ();
		Fill (preview);
	}

	static void Gameplay ()
	{
		// The player: the host moves its transform; hand and foot hit boxes in front of it, and
		// the camera and the rope at its face, so their rays start inside its own collider.
		var player = Make ("Player");
		player.tag = "Player";
		player.AddComponent<BoxCollider> ().size = new Vector3 (1, 2, 1);
		player.AddComponent<Rigidbody> ();
		player.AddComponent<Animator> ();
		var move = player.AddComponent<MoveBehaviour> ();
		move.PlayerAudioSource = player.AddComponent<AudioSource> ();
		Fill (move);
		player.AddComponent<FlyBehaviour> ();
		player.AddComponent<AimBehaviour> ();
		Make ("Skin", player.transform).AddComponent<SkinnedMeshRenderer> ();
		Fill (player.AddComponent<PlayerTexture> ());
		var particle = Frames.Prefab (new GameObject ("PunchParticle")).AddComponent<ParticleSystem> ();
		Box<Enemyfight> (Make ("Hand", player.transform, 0, 0, 1.2f), 0.5f).PunchParticle = particle;
		Box<PlayerKickP> (Make ("Foot", player.transform, 0, -0.5f, 1.2f), 0.5f).PunchParticle = particle;
		var rescue = Fill (player.AddComponent<Rescue> ());

		var camera = Make ("Camera", player.transform, 0, 0.5f, 0);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		var crosshair = Fill (camera.AddComponent<crosshairR> ());

		var rope = Make ("Rope", player.transform, 0, 0.5f, 0).AddComponent<Rope> ();
		rope.gameObject.AddComponent<LineRenderer> ();
		rope.Player = player;
		rope.Anim = player.GetComponent<Animator> ();
		rope.PlayerLeftSide = Make ("PlayerLeftSide", player.transform, -2, 0, 0);
		rope.FireParticle = Frames.Prefab (new GameObject ("FireParticle"));
		Fill (rope).PowerSlider.maxValue = 100;
		Make ("RopeBehaviour").AddComponent<newRopeBeh> ();

		var game = Make ("GamePlay").AddComponent<GamePlay> ();
		game.Player = player;
		game.PlayerPoints = Enumerable.Range (0, 20).Select (i => Make ("PlayerPoint" + (i + 1), x: i * 100, y: 10)).ToArray ();
		for (int i = 1; i <= 20; i++)
			typeof (GamePlay).GetField ("L" + i).SetValue (game, Make ("L" + i, active: false));
		game.RopeButton = rope.PowerButton.gameObject;
		game.Powerslider = rope.PowerSlider.gameObject;
		game.AimImage = crosshair.cross.gameObject;
		game.TotalEnemy = 2;
		Fill (game).sliderH.maxValue = 100;
		game.sliderH.value = 100;
		foreach (var panel in new[] { game.LoadingPnl, game.CompletePnl, game.FailPnl, game.PausePnl, game.RatePnl, game.TutorialPnl })
			panel.SetActive (false);

		Enemy ();
		Police ();
		Car ();
		var citizen = Make ("Citizen", x: -30, y: 10, z: 30);
		citizen.AddComponent<NavMeshAgent> ();
		citizen.AddComponent<Animator> ();
		citizen.AddComponent<HumanAI> ().Points = Enumerable.Range (0, 3).Select (i => Make ("CitizenPoint" + i, x: -30 + 5 * i, y: 10, z: 40).transform).ToArray ();

		// Pickups and triggers around the level 1 spawn point.
		var pickup = Box<Particles> (Make ("Pickup", x: 0, y: 10, z: 10), 1.5f);
		pickup.gameObject.AddComponent<bl_MiniMapItem> ();
		pickup.InGameDes = Make ("InGameDes", active: false);
		pickup.GreenPoint = Make ("GreenPoint", active: false);
		var ring = Box<Rings> (Make ("Ring", x: 10, y: 10, z: 10), 1.5f);
		ring.gameObject.AddComponent<bl_MiniMapItem> ();
		ring.InGameDes = pickup.InGameDes;
		ring.Enemy = Make ("RingEnemy", active: false);
		var health = Box<Health> (Make ("HealthPack", x: -10, y: 10, z: 10), 1.5f);
		health.HealthC = health.gameObject;
		var hospital = Box<Hospital> (Make ("Hospital", x: 10, y: 10, z: -10), 1.5f);
		hospital.gameObject.AddComponent<bl_MiniMapItem> ();
		Fill (hospital).Enemy.SetActive (false);
		var injured = Make ("InjuredCitizen", x: -10, y: 10, z: -10);
		injured.tag = "Rescue";
		Box<bl_MiniMapItem> (injured, 1.5f);
		rescue.Injured = hospital.Injured;
		Box<TriggerEnter> (Make ("Hazard", x: 20, y: 10, z: -10), 1.5f);

		var water = Make ("Water", z: 200);
		water.AddComponent<WaterBase> ();
		water.AddComponent<Displace> ();
		water.AddComponent<WaterBasic> ();
		var waves = water.AddComponent<MeshRenderer> ().sharedMaterial = new Material ();
		waves.SetVector ("WaveSpeed", new Vector4 (7, 3, -4, 2));
		waves.SetFloat ("_WaveScale", 0.1f);
	}

	/// <summary>Capsule, body and agent shared by the enemy and the police enemy.</summary>
	static GameObject Fighter (string name, float x, float z)
	{
		var go = Make (name, x: x, y: 10, z: z);
		go.AddComponent<CapsuleCollider> ();
		go.AddComponent<Rigidbody> ();
		go.AddComponent<NavMeshAgent> ();
		go.AddComponent<Animator> ();
		go.AddComponent<bl_MiniMapItem> ();
		return go;
	}

	/// <summary>Two attack hit boxes in front of a fighter, off until its attack switches them on.</summary>
	static GameObject[] AttackColliders (GameObject fighter) =>
		Enumerable.Range (1, 2).Select (i => Box<TriggerEnter> (Make ("Attack" + i, fighter.transform, 0, 0, 0.8f, false), 0.5f).gameObject).ToArray ();

	static void Enemy ()
	{
		var enemy = Fighter ("Enemy", 0, 30);
		enemy.tag = "Enemy";
		var hips = Make ("Hips", enemy.transform);
		foreach (var limb in new[] { "ArmL", "ArmR" }) {
			var part = Make (limb, hips.transform, limb == "ArmL" ? -0.4f : 0.4f, 0.5f, 0);
			part.AddComponent<Rigidbody> ();
			part.AddComponent<BoxCollider> ().size = Vector3.one * 0.3f;
		}
		var ragdoll = enemy.AddComponent<EnemyRagdoll> ();
		ragdoll.playerRoot = hips;
		var ai = enemy.AddComponent<EnemyAI> ();
		ai.EnemyRagdollScript = ragdoll;
		ai.AttackCollider = AttackColliders (enemy);
		ai.Health = 9;
		ai.Male = true;
		Fill (ai);
	}

	static void Police ()
	{
		var police = Fighter ("Police", 30, 0);
		var man = police.AddComponent<PoliceMan> ();
		man.Money = Frames.Prefab (new GameObject ("Money"));
		man.AttackCollider = AttackColliders (police);
		man.Health = 9;
		man.Male = true;
		Fill (man);
	}

	/// <summary>A car on a waypoint loop, with a trigger in front and its four wheels as first children.</summary>
	static void Car ()
	{
		var car = Make ("Car", x: -30, y: 10, z: 0);
		car.tag = "Cube";
		car.AddComponent<BoxCollider> ().size = new Vector3 (2, 1.5f, 4);
		var front = car.AddComponent<BoxCollider> ();
		front.center = new Vector3 (0, 0, 3);
		front.size = new Vector3 (2, 1.5f, 2);
		front.isTrigger = true;
		car.AddComponent<Rigidbody> ();
		car.AddComponent<NavMeshAgent> ().speed = 5;
		var wheels = new[] { "FL", "FR", "BL", "BR" }.Select ((w, i) => Make (w, car.transform, i % 2 == 0 ? -1 : 1, -0.5f, i < 2 ? 1.5f : -1.5f)).ToArray ();
		foreach (var w in wheels)
			w.AddComponent<wheelRotate> ();
		car.AddComponent<MoveObjects> ().points = Enumerable.Range (0, 3).Select (i => Make ("CarPoint" + i, x: -30, y: 10, z: i * 20).transform).ToArray ();
		var body = Make ("Body", car.transform);
		body.AddComponent<BoxCollider> ().enabled = false;
		body.AddComponent<MeshRenderer> ();
		var wreck = car.AddComponent<DestroyVehicle> ();
		wreck.enabled = false;
		wreck.Components = body;
		wreck.FL = wheels[0];
		wreck.FR = wheels[1];
		wreck.BL = wheels[2];
		wreck.BR = wheels[3];
		wreck.Explosion = Make ("Explosion", car.transform, active: false);
		wreck.Fire = Make ("CarFire", car.transform, active: false);
		wreck.Smoke = Make ("Smoke", car.transform, active: false);
		wreck.Audiosource = car.AddComponent<AudioSource> ();
		Fill (wreck);
		Fill (car.AddComponent<CarSound> ());
	}
}
