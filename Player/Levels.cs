/*
 * Builds every level by hand. Register maps level numbers 0 to 5 to builder methods, and
 * Engine.Load runs the matching one each time that level loads. Each builder creates GameObjects
 * through Make, Place, Box and Animated. Fill then gives a script's still-null public asset fields
 * placeholders named after the field. The builder ends by setting the links Fill cannot make, such
 * as components and scene objects. Gameplay lays out the pitch around a ball at y -17 and wires
 * its shoot and SpawningPeople scripts to each other.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

// Builds each level's objects in code, with the values that a designer sets in the Inspector.
// Missing art is a blank placeholder named after its field.
public static class Levels
{
	/// <summary>
	/// Read once, when the class is first used, from a resource embedded in the assembly that holds
	/// mainmenu; every TextAsset placeholder gets this same text.
	/// </summary>
	static string terms = new StreamReader(typeof(mainmenu).Assembly.GetManifestResourceStream("TermsAndConditions")).ReadToEnd();

	public static void Register()
	{
		Engine.levels[0] = Menu;
		Engine.levels[1] = Gameplay;
		Engine.levels[2] = AfterGame;
		// Levels 3 to 5 hold only their loader script, filled with placeholders, and no other
		// objects.
		Engine.levels[3] = () => Fill(Make<LoadGameplay>("LoadGameplay"));
		Engine.levels[4] = () => Fill(Make<LoadAfterGamePlay>("LoadAfterGamePlay"));
		Engine.levels[5] = () => Fill(Make<LoadMenu>("LoadMenu"));
	}

	static void Menu()
	{
		mainmenu menu = Make<mainmenu>("mainmenu");
		menu.instructionPageNumber = 5;
		Fill(menu);
		Make<FlurryEndSession>("FlurryEndSession");
	}

	static void AfterGame()
	{
		AfterGameGui after = Make<AfterGameGui>("AfterGameGui");
		Fill(after);
		// Fill skips Component fields other than AudioSource, so the GUITexture and GUIText are
		// made here. ScoreBG is read after Fill, because it goes into a Texture slot and so was
		// given a placeholder if it was null.
		after.AfterActionReportBG = Make<GUITexture>("AfterActionReportBG");
		after.AfterActionReportBG.texture = after.ScoreBG;
		after.ScoreGui = Make<GUIText>("ScoreGui");
	}

	static void Gameplay()
	{
		GameObject ball = new GameObject("ball");
		ball.transform.position = new Vector3(0, -17, 0);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<AudioSource>();
		shoot kicker = ball.AddComponent<shoot>();
		SpawningPeople spawning = ball.AddComponent<SpawningPeople>();
		// Fill runs before the lines below read kicker's fields, such as musicSource and
		// levelTexture1, so a field left empty already holds its placeholder.
		Fill(kicker);
		kicker.musicSource.Play();
		kicker.levelTexture = kicker.levelTexture1;
		kicker.target = ball;
		kicker.SpawningClass = spawning;
		kicker.everything = new GameObject("everything");
		kicker.touchPad = Box(Place("touchPad", 0, -18, 0), new Vector3(60, 2, 10), false);
		// The ground box is 2 high and centred at y -18, so its top is at -17, the height where
		// the ball, spawn points and goalkeeper stand.
		Box(Place("ground", 0, -18, 105), new Vector3(400, 2, 200), false);
		// The goal mouth is a trigger 60 wide and 18 high, spanning y -18 to 0 at z 61. The net
		// walls below match it: the 1-wide side boxes at x ±30.5 leave inner faces at ±30, and the
		// top box spans y 0 to 1.
		Box(Place("GoalTrigger", 0, -9, 61), new Vector3(60, 18, 2), true);
		kicker.trakerParent = Place("trakerParent", 0, 0, 0);
		kicker.temp = Place("temp", 0, 0, 0);
		kicker.temp2 = Place("temp2", 0, 0, 0);
		kicker.temp3 = Place("temp3", 0, 0, 0);
		// Each assignment gives back trakerParent, so all three temp transforms become its
		// children.
		kicker.temp.parent = kicker.temp2.parent = kicker.temp3.parent = kicker.trakerParent;
		kicker.goalKeeper = Animated(Place("goalKeeper", 0, -17, 61), "leftJump", "rightJump", "midDef", "ready");
		kicker.goalAnnouncer = Animated(Place("goalAnnouncer", 0, 30, 70), "2", "3");
		kicker.menuButton = Animated(Place("menuButton", 0, 0, 0), "Take 001");
		kicker.goalNet = Animated(Place("goalNet", 0, -8, 63), "bounce");
		Box(Place("back", 0, -8.5f, 64.5f), new Vector3(62, 17, 1), false).parent = kicker.goalNet;
		Box(Place("left", -30.5f, -8.5f, 62), new Vector3(1, 17, 4), false).parent = kicker.goalNet;
		Box(Place("right", 30.5f, -8.5f, 62), new Vector3(1, 17, 4), false).parent = kicker.goalNet;
		Box(Place("top", 0, 0.5f, 62), new Vector3(62, 1, 4), false).parent = kicker.goalNet;
		kicker.goal_word = Place("goal_word", 0, 10, 40);
		kicker.miss_word = Place("miss_word", 0, 10, 40);
		kicker.goal_word.gameObject.AddComponent<Renderer>().enabled = false;
		kicker.miss_word.gameObject.AddComponent<Renderer>().enabled = false;
		kicker.outLine = Place("out line", 0, -17, 70);
		kicker.fieldBackCollider = Box(Place("field back collider", 0, 30, 66), new Vector3(400, 100, 2), true);
		kicker.wallHitEffect = new GameObject("wallHitEffect").AddComponent<ParticleEmitter>();

		spawning.shootJS = kicker;
		spawning.FootBallPlayer = ball;
		spawning.SpawnLocation = Place("SpawnLocation", 0, 0, 0);
		// Three spawn points, at x -15, 0 and 15.
		for (int i = 0; i < 3; i++)
			Place("spawn " + i, 15 * (i - 1), -17, 0).parent = spawning.SpawnLocation;
		spawning.WallLocation = Place("WallLocation", 0, 0, 0);
		// Thirteen wall spots 6 apart, from x -36 to 36, at z 30, between the ball at z 0 and the
		// goal at z 61.
		for (int i = 0; i < 13; i++)
			Place("wall " + i, 6 * (i - 6), -12, 30).parent = spawning.WallLocation;
		spawning.TargetLocation = Place("TargetLocation", 0, 0, 0);
		// Two targets, at x -14 and 14, inside the goal mouth.
		for (int i = 0; i < 2; i++)
			Place("target " + i, 28 * i - 14, -8, 58).parent = spawning.TargetLocation;
		spawning.WallPlayer = new GameObject("WallPlayer");
		spawning.WallPlayer.AddComponent<Renderer>();
		Box(spawning.WallPlayer.transform, new Vector3(6, 10, 2), false);
		foreach (string child in new string[] { "goalKeeper", "shadow" })
			Animated(new GameObject(child).transform, "loop", "jump").parent = spawning.WallPlayer.transform;
		spawning.Target1 = new GameObject("Target1");
		spawning.Target1.AddComponent<Renderer>();
		Box(spawning.Target1.transform, new Vector3(10, 8, 1), true);
		// A prefab is an asset that Instantiate copies, not an object of the level.
		foreach (GameObject prefab in new GameObject[] { spawning.WallPlayer, spawning.Target1, kicker.wallHitEffect.gameObject })
			Object.Destroy(prefab);
	}

	static T Make<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	static Transform Place(string name, float x, float y, float z)
	{
		Transform place = new GameObject(name).transform;
		place.position = new Vector3(x, y, z);
		return place;
	}

	static Transform Box(Transform place, Vector3 size, bool isTrigger)
	{
		Collider box = place.gameObject.AddComponent<Collider>();
		box.size = size;
		box.isTrigger = isTrigger;
		return place;
	}

	static Transform Animated(Transform animated, params string[] clips)
	{
		Animation animation = animated.gameObject.AddComponent<Animation>();
		foreach (string clip in clips)
			animation.AddClip(clip);
		return animated;
	}

	// Gives each unset art, style, font, sound and text field of a script its placeholder.
	static void Fill(Component script)
	{
		// Only null fields are set, so anything assigned before Fill, such as a value from a field
		// initializer, stays.
		foreach (FieldInfo field in script.GetType().GetFields())
		{
			Type type = field.FieldType;
			if (field.GetValue(script) != null)
				continue;
			// GUIStyle is not a UnityEngine Object and AudioSource is a Component, so each needs
			// its own case before the general asset case. Each AudioSource field gets a new
			// GameObject of its own, and other Component and GameObject fields stay null.
			if (type == typeof(GUIStyle))
				field.SetValue(script, new GUIStyle());
			else if (type == typeof(AudioSource))
				field.SetValue(script, Make<AudioSource>(field.Name));
			else if (type == typeof(TextAsset))
				field.SetValue(script, new TextAsset { name = field.Name, text = terms });
			else if (typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
			{
				// The field's type needs a parameterless constructor for Activator to create it.
				Object asset = (Object)Activator.CreateInstance(type);
				asset.name = field.Name;
				field.SetValue(script, asset);
			}
		}
	}
}
