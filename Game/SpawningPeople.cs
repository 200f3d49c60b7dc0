/*
 * Builds and tears down the obstacle layouts of a shooting game and animates the targets placed in
 * them. Start gathers the child transforms of three anchor objects into index lists, and
 * LoadPositions uses those indices to clear the previous layout, move the ball player and spawn
 * walls and targets for a level number. Walls and targets are each kept in two parallel lists, one
 * for the spawned objects and one for their flags or details, so entries at the same index always
 * belong together. After a layout is built, FixedUpdate moves or blinks its targets,
 * OnTriggerEnter scores and hides a target that is hit, and BallHaveBeenShoot makes the jumping
 * walls play their jump clip.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class SpawningPeople : MonoBehaviour
{
	public int level;

	/// <summary>
	/// Spawn point transforms in child order; SpawnFootBallAt indexes it up to 2, so the
	/// SpawnLocation object needs at least three children.
	/// </summary>
	public Array SpawnLocationsAvailable;

	/// <summary>
	/// Wall anchor transforms in child order; the layouts index up to 12, so WallLocation needs at
	/// least thirteen children.
	/// </summary>
	public Array WallLocationsAvailable;

	/// <summary>
	/// Target anchor transforms in child order; the layouts use indices 0 and 1.
	/// </summary>
	public Array TargetLocationsAvailable;

	/// <summary>
	/// Spawned target objects, parallel by index to TargetDetail.
	/// </summary>
	public Array TargetSpawned;

	public Array TargetDetail;

	/// <summary>
	/// Spawned wall objects, parallel by index to WallJumpArray, which holds each wall's jumper
	/// flag.
	/// </summary>
	public Array WallSpawnedArray;

	public Array WallJumpArray;

	public Transform parent;

	public Transform SpawnLocation;

	public Transform WallLocation;

	public Transform TargetLocation;

	public shoot shootJS;

	public GameObject WallPlayer;

	public GameObject FootBallPlayer;

	public GameObject Target1;

	/// <summary>
	/// Layouts already used by medium levels 1 and 2, kept so later medium levels pick a different
	/// one; 0 means none yet, since layouts start at 1.
	/// </summary>
	private int m1;

	private int m2;

	/// <summary>
	/// Layouts already used by hard levels 1 to 4, with the same meaning as m1 and m2.
	/// </summary>
	private int h1;

	private int h2;

	private int h3;

	private int h4;

	private float Timer_1;

	private float Timer_2;

	public SpawningPeople()
	{
		SpawnLocationsAvailable = new Array();
		WallLocationsAvailable = new Array();
		TargetLocationsAvailable = new Array();
		TargetSpawned = new Array();
		TargetDetail = new Array();
		WallSpawnedArray = new Array();
		WallJumpArray = new Array();
		Timer_1 = 1f;
		Timer_2 = 2f;
	}

	public virtual void Start()
	{
		level = 1;
		// Iterating a Transform yields its direct children in hierarchy order, so reordering
		// children in the scene changes which anchor every layout index refers to.
		foreach (Transform item in SpawnLocation.transform)
		{
			SpawnLocationsAvailable.Push(item);
		}
		foreach (Transform item in WallLocation.transform)
		{
			WallLocationsAvailable.Push(item);
		}
		foreach (Transform item in TargetLocation.transform)
		{
			TargetLocationsAvailable.Push(item);
		}
		LoadPositions(1);
	}

	public virtual void OnGUI()
	{
	}

	/// <summary>
	/// Destroys everything from the previous layout before building the next, so calling it twice
	/// for the same level leaves one layout, not two.
	/// </summary>
	public virtual void LoadPositions(int nextLevel)
	{
		for (int i = 0; i < WallSpawnedArray.Count; i++)
		{
			Destroy(WallSpawnedArray[i] as Object);
		}
		for (int i = 0; i < TargetSpawned.Count; i++)
		{
			Destroy(TargetSpawned[i] as Object);
		}
		// Both lists of each parallel pair are cleared together so indices stay matched for
		// FixedUpdate, OnTriggerEnter and BallHaveBeenShoot.
		WallSpawnedArray.Clear();
		WallJumpArray.Clear();
		TargetSpawned.Clear();
		TargetDetail.Clear();
		// Levels 1 and 2 are fixed layouts, 3 to 5 draw a medium layout and 6 to 10 draw a hard
		// one; any other number only clears the field.
		switch (nextLevel)
		{
		case 1:
			SpawnFootBallAt(1);
			break;
		case 2:
			SpawnFootBallAt(1);
			// Level 2 places nine walls at anchors 2 to 10, all with the jumper flag false, so
			// none of them react to BallHaveBeenShoot.
			Spawn(WallLocationsAvailable[2] as Transform, false);
			Spawn(WallLocationsAvailable[3] as Transform, false);
			Spawn(WallLocationsAvailable[4] as Transform, false);
			Spawn(WallLocationsAvailable[5] as Transform, false);
			Spawn(WallLocationsAvailable[6] as Transform, false);
			Spawn(WallLocationsAvailable[7] as Transform, false);
			Spawn(WallLocationsAvailable[8] as Transform, false);
			Spawn(WallLocationsAvailable[9] as Transform, false);
			Spawn(WallLocationsAvailable[10] as Transform, false);
			break;
		case 3:
			LoadMediumLevel(1);
			break;
		case 4:
			LoadMediumLevel(2);
			break;
		case 5:
			LoadMediumLevel(3);
			break;
		case 6:
			LoadHardLevel(1);
			break;
		case 7:
			LoadHardLevel(2);
			break;
		case 8:
			LoadHardLevel(3);
			break;
		case 9:
			LoadHardLevel(4);
			break;
		case 10:
			LoadHardLevel(5);
			break;
		}
	}

	/// <summary>
	/// The parameter hides the level field, so the checks below read the argument.
	/// </summary>
	public virtual void LoadMediumLevel(int level)
	{
		int layout;
		while (true)
		{
			// Random.Range with integers excludes the upper bound, giving layouts 1 to 5; the loop
			// redraws until the layout differs from m1 and m2, so at least three choices always
			// remain.
			layout = Random.Range(1, 6);
			if (layout == m1 || layout == m2)
			{
				continue;
			}
			break;
		}
		// Only levels 1 and 2 record their pick, so level 3 avoids both earlier picks without
		// storing its own; replaying level 1 also excludes the m1 from the last run before
		// overwriting it.
		if (level == 1)
		{
			m1 = layout;
		}
		if (level == 2)
		{
			m2 = layout;
		}
		switch (layout)
		{
		case 1:
			SpawnFootBallAt(0);
			// A type 0 target is neither moved nor blinked by FixedUpdate, so it stays where it
			// spawns.
			SpawnTarget(TargetLocationsAvailable[0] as Transform, 0, 0f, 0f, 0f, 200);
			Spawn(WallLocationsAvailable[2] as Transform, true);
			Spawn(WallLocationsAvailable[3] as Transform, true);
			Spawn(WallLocationsAvailable[4] as Transform, true);
			Spawn(WallLocationsAvailable[5] as Transform, true);
			break;
		case 2:
			SpawnFootBallAt(0);
			SpawnTarget(TargetLocationsAvailable[0] as Transform, 0, 0f, 0f, 0f, 200);
			Spawn(WallLocationsAvailable[2] as Transform, true);
			Spawn(WallLocationsAvailable[3] as Transform, true);
			Spawn(WallLocationsAvailable[7] as Transform, true);
			Spawn(WallLocationsAvailable[8] as Transform, true);
			Spawn(WallLocationsAvailable[9] as Transform, true);
			Spawn(WallLocationsAvailable[10] as Transform, true);
			break;
		case 3:
			// Layout 3 is the only medium layout without a target, and its middle walls at anchors
			// 5 to 7 do not jump.
			SpawnFootBallAt(1);
			Spawn(WallLocationsAvailable[2] as Transform, true);
			Spawn(WallLocationsAvailable[3] as Transform, true);
			Spawn(WallLocationsAvailable[4] as Transform, true);
			Spawn(WallLocationsAvailable[5] as Transform, false);
			Spawn(WallLocationsAvailable[6] as Transform, false);
			Spawn(WallLocationsAvailable[7] as Transform, false);
			Spawn(WallLocationsAvailable[8] as Transform, true);
			Spawn(WallLocationsAvailable[9] as Transform, true);
			Spawn(WallLocationsAvailable[10] as Transform, true);
			break;
		case 4:
			SpawnFootBallAt(0);
			SpawnTarget(TargetLocationsAvailable[0] as Transform, 0, 0f, 0f, 0f, 200);
			Spawn(WallLocationsAvailable[2] as Transform, true);
			Spawn(WallLocationsAvailable[5] as Transform, true);
			Spawn(WallLocationsAvailable[6] as Transform, true);
			Spawn(WallLocationsAvailable[7] as Transform, true);
			Spawn(WallLocationsAvailable[10] as Transform, true);
			break;
		case 5:
			SpawnFootBallAt(0);
			SpawnTarget(TargetLocationsAvailable[0] as Transform, 0, 0f, 0f, 0f, 200);
			Spawn(WallLocationsAvailable[2] as Transform, true);
			Spawn(WallLocationsAvailable[3] as Transform, true);
			Spawn(WallLocationsAvailable[4] as Transform, true);
			Spawn(WallLocationsAvailable[5] as Transform, true);
			Spawn(WallLocationsAvailable[6] as Transform, true);
			Spawn(WallLocationsAvailable[10] as Transform, true);
			break;
		}
	}

	public virtual void LoadHardLevel(int level)
	{
		int layout;
		while (true)
		{
			// Layouts 1 to 10, redrawn until none of h1 to h4 match, so at least six choices
			// remain; level 5 records nothing and only avoids the earlier four.
			layout = Random.Range(1, 11);
			if (layout == h1 || layout == h2 || layout == h3 || layout == h4)
			{
				continue;
			}
			break;
		}
		if (level == 1)
		{
			h1 = layout;
		}
		if (level == 2)
		{
			h2 = layout;
		}
		if (level == 3)
		{
			h3 = layout;
		}
		if (level == 4)
		{
			h4 = layout;
		}
		switch (layout)
		{
		case 1:
			SpawnFootBallAt(1);
			// A type 1 target slides along x; with pos1 0 and pos2 15 it moves between its spawn x
			// and 15 units to the right.
			SpawnTarget(TargetLocationsAvailable[0] as Transform, 1, 0f, 15f, 0f, 200);
			Spawn(WallLocationsAvailable[5] as Transform, true);
			Spawn(WallLocationsAvailable[6] as Transform, true);
			Spawn(WallLocationsAvailable[7] as Transform, true);
			break;
		case 2:
			SpawnFootBallAt(2);
			Spawn(WallLocationsAvailable[7] as Transform, true);
			Spawn(WallLocationsAvailable[8] as Transform, true);
			Spawn(WallLocationsAvailable[9] as Transform, true);
			Spawn(WallLocationsAvailable[10] as Transform, true);
			// A type 2 target toggles between visible and hidden once per blinkTime second.
			SpawnTarget(TargetLocationsAvailable[1] as Transform, 2, 0f, 0f, 1f, 200);
			break;
		case 3:
			SpawnFootBallAt(0);
			Spawn(WallLocationsAvailable[2] as Transform, false);
			Spawn(WallLocationsAvailable[3] as Transform, false);
			Spawn(WallLocationsAvailable[4] as Transform, false);
			Spawn(WallLocationsAvailable[5] as Transform, false);
			Spawn(WallLocationsAvailable[6] as Transform, true);
			Spawn(WallLocationsAvailable[7] as Transform, true);
			Spawn(WallLocationsAvailable[8] as Transform, true);
			Spawn(WallLocationsAvailable[9] as Transform, true);
			Spawn(WallLocationsAvailable[10] as Transform, true);
			SpawnTarget(TargetLocationsAvailable[0] as Transform, 2, 0f, 0f, 1f, 200);
			break;
		case 4:
			SpawnFootBallAt(1);
			Spawn(WallLocationsAvailable[5] as Transform, true);
			Spawn(WallLocationsAvailable[6] as Transform, true);
			Spawn(WallLocationsAvailable[7] as Transform, true);
			Spawn(WallLocationsAvailable[11] as Transform, true);
			// Here the moving range runs from 10 units left of the anchor to the anchor itself;
			// for an anchor at x 5, pos1 becomes -5 and pos2 becomes 5.
			SpawnTarget(TargetLocationsAvailable[1] as Transform, 1, 10f, 0f, 0f, 200);
			break;
		case 5:
			SpawnFootBallAt(1);
			Spawn(WallLocationsAvailable[1] as Transform, true);
			Spawn(WallLocationsAvailable[3] as Transform, true);
			Spawn(WallLocationsAvailable[5] as Transform, true);
			Spawn(WallLocationsAvailable[7] as Transform, true);
			Spawn(WallLocationsAvailable[9] as Transform, true);
			Spawn(WallLocationsAvailable[11] as Transform, true);
			SpawnTarget(TargetLocationsAvailable[1] as Transform, 2, 0f, 0f, 1f, 200);
			break;
		case 6:
			SpawnFootBallAt(2);
			Spawn(WallLocationsAvailable[0] as Transform, false);
			Spawn(WallLocationsAvailable[1] as Transform, false);
			Spawn(WallLocationsAvailable[2] as Transform, false);
			Spawn(WallLocationsAvailable[3] as Transform, false);
			Spawn(WallLocationsAvailable[6] as Transform, true);
			Spawn(WallLocationsAvailable[7] as Transform, true);
			Spawn(WallLocationsAvailable[10] as Transform, true);
			Spawn(WallLocationsAvailable[11] as Transform, true);
			Spawn(WallLocationsAvailable[12] as Transform, true);
			SpawnTarget(TargetLocationsAvailable[1] as Transform, 1, 12f, 0f, 0f, 200);
			break;
		case 7:
			SpawnFootBallAt(2);
			Spawn(WallLocationsAvailable[0] as Transform, true);
			Spawn(WallLocationsAvailable[1] as Transform, true);
			Spawn(WallLocationsAvailable[2] as Transform, true);
			Spawn(WallLocationsAvailable[5] as Transform, true);
			Spawn(WallLocationsAvailable[6] as Transform, true);
			Spawn(WallLocationsAvailable[7] as Transform, true);
			Spawn(WallLocationsAvailable[10] as Transform, false);
			Spawn(WallLocationsAvailable[11] as Transform, false);
			Spawn(WallLocationsAvailable[12] as Transform, false);
			SpawnTarget(TargetLocationsAvailable[0] as Transform, 2, 0f, 0f, 1f, 200);
			break;
		case 8:
			SpawnFootBallAt(0);
			Spawn(WallLocationsAvailable[0] as Transform, true);
			Spawn(WallLocationsAvailable[1] as Transform, true);
			Spawn(WallLocationsAvailable[4] as Transform, true);
			Spawn(WallLocationsAvailable[5] as Transform, true);
			Spawn(WallLocationsAvailable[8] as Transform, true);
			Spawn(WallLocationsAvailable[9] as Transform, true);
			Spawn(WallLocationsAvailable[12] as Transform, true);
			SpawnTarget(TargetLocationsAvailable[0] as Transform, 2, 0f, 0f, 1f, 200);
			break;
		case 9:
			SpawnFootBallAt(0);
			Spawn(WallLocationsAvailable[0] as Transform, true);
			Spawn(WallLocationsAvailable[3] as Transform, true);
			Spawn(WallLocationsAvailable[4] as Transform, true);
			Spawn(WallLocationsAvailable[7] as Transform, true);
			Spawn(WallLocationsAvailable[8] as Transform, true);
			Spawn(WallLocationsAvailable[11] as Transform, true);
			Spawn(WallLocationsAvailable[12] as Transform, true);
			SpawnTarget(TargetLocationsAvailable[1] as Transform, 2, 0f, 0f, 1f, 200);
			break;
		case 10:
			SpawnFootBallAt(1);
			Spawn(WallLocationsAvailable[0] as Transform, true);
			Spawn(WallLocationsAvailable[1] as Transform, true);
			Spawn(WallLocationsAvailable[2] as Transform, true);
			Spawn(WallLocationsAvailable[5] as Transform, false);
			Spawn(WallLocationsAvailable[6] as Transform, false);
			Spawn(WallLocationsAvailable[7] as Transform, false);
			Spawn(WallLocationsAvailable[10] as Transform, true);
			Spawn(WallLocationsAvailable[11] as Transform, true);
			Spawn(WallLocationsAvailable[12] as Transform, true);
			SpawnTarget(TargetLocationsAvailable[0] as Transform, 1, 0f, 20f, 0f, 200);
			break;
		}
	}

	public virtual void Spawn(Transform locationspawned, bool isJumper)
	{
		// The wall is placed at the anchor, then re-parented to this object's parent so it shares
		// the same hierarchy level as the targets.
		GameObject wallPlayer = Instantiate(WallPlayer, locationspawned.position, locationspawned.rotation) as GameObject;
		Quaternion rotation = wallPlayer.transform.rotation;
		rotation.y = 180f;
		wallPlayer.transform.rotation = rotation;
		// One random speed between 0.8 and 1.2 is shared by the loop and jump clips of every
		// child, so walls in one layout move out of step with each other.
		float speed = Random.Range(0.8f, 1.2f);
		if (isJumper)
		{
			foreach (Transform child in wallPlayer.transform)
			{
				child.animation["loop"].speed = speed;
				child.animation["loop"].wrapMode = WrapMode.Loop;
				child.animation["jump"].speed = speed;
				child.animation.Play("loop");
			}
		}
		else
		{
			foreach (Transform child in wallPlayer.transform)
			{
				child.animation["loop"].speed = speed;
				child.animation["loop"].wrapMode = WrapMode.Loop;
				child.animation["jump"].speed = speed;
				child.animation.Play("loop");
			}
		}
		wallPlayer.transform.parent = gameObject.transform.parent;
		// Both pushes happen together so index i in WallJumpArray is the flag for the wall at
		// index i in WallSpawnedArray.
		WallJumpArray.Push(isJumper);
		WallSpawnedArray.Push(wallPlayer);
	}

	/// <summary>
	/// Stores each target's behaviour in a MyTarget pushed alongside the object; pos1 and pos2 are
	/// offsets that become absolute x limits around the spawn position.
	/// </summary>
	public virtual void SpawnTarget(Transform locationspawned, int type, float pos1, float pos2, float blinkTime, int point)
	{
		GameObject target = Instantiate(Target1, locationspawned.position, locationspawned.rotation) as GameObject;
		target.transform.parent = gameObject.transform.parent;
		MyTarget myTarget = new MyTarget();
		myTarget.type = type;
		myTarget.isHit = false;
		// Moving targets start heading toward pos2 from a standstill.
		myTarget.goPos2 = true;
		myTarget.spd = 0f;
		myTarget.pos1 = target.transform.position.x - pos1;
		myTarget.pos2 = target.transform.position.x + pos2;
		myTarget.blinkTime = blinkTime;
		myTarget.timer = 0f;
		myTarget.point = point;
		TargetSpawned.Push(target);
		TargetDetail.Push(myTarget);
	}

	public virtual void SpawnFootBallAt(int location)
	{
		// Moves the existing ball player rather than creating one, so its other state is left as
		// it was.
		Transform spawnPoint = SpawnLocationsAvailable[location] as Transform;
		FootBallPlayer.transform.position = spawnPoint.position;
		Debug.Log("SpawnFootBallAt : " + location);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		for (int i = 0; i < TargetSpawned.Count; i++)
		{
			GameObject target = TargetSpawned[i] as GameObject;
			MyTarget myTarget = TargetDetail[i] as MyTarget;
			// Matches by name, so every spawned target whose name equals the collider's counts as
			// hit; the layouts spawn one target each.
			if (other.name == target.transform.name)
			{
				// The score is written to a static field on shoot, replacing any earlier target
				// score rather than adding to it.
				shoot.score_Target = myTarget.point;
				myTarget.isHit = true;
				Debug.Log("tempDetail.isHit : " + myTarget.isHit);
				Debug.Log("TargetDetail[i] : " + (TargetDetail[i] as MyTarget).isHit);
				// isHit makes FixedUpdate skip the target from now on, so it stays hidden and
				// stops moving.
				target.SetActiveRecursively(false);
			}
		}
	}

	public virtual void BallHaveBeenShoot()
	{
		for (int i = 0; i < WallSpawnedArray.Count; i++)
		{
			// Only walls spawned with the jumper flag react, and within each only the child named
			// goalKeeper plays the jump clip.
			if ((bool)WallJumpArray[i])
			{
				GameObject wallPlayer = WallSpawnedArray[i] as GameObject;
				foreach (Transform child in wallPlayer.transform)
				{
					if (child.name == "goalKeeper")
					{
						child.animation.Play("jump");
					}
				}
			}
		}
	}

	public virtual void FixedUpdate()
	{
		for (int i = 0; i < TargetDetail.Count; i++)
		{
			MyTarget myTarget = TargetDetail[i] as MyTarget;
			GameObject target = TargetSpawned[i] as GameObject;
			if (myTarget.isHit)
			{
				continue;
			}
			switch (myTarget.type)
			{
			case 1:
			{
				if (myTarget.goPos2)
				{
					// Speed grows by 0.03 per step until it reaches about 0.3, so a target takes
					// about ten physics steps to reach full speed.
					if (!(myTarget.spd >= 0.3f))
					{
						myTarget.spd += 0.03f;
					}
					Vector3 position = target.transform.position;
					position.x += myTarget.spd;
					target.transform.position = position;
					// The direction flips once x reaches pos2, but speed then falls 0.03 per step
					// while still positive, so from full speed the target runs about 0.27 plus
					// 0.24 and so on down to 0, roughly 1.35 units past the limit, before turning
					// back.
					if (!(target.transform.position.x < myTarget.pos2))
					{
						myTarget.goPos2 = false;
					}
				}
				else
				{
					if (!(myTarget.spd <= -0.3f))
					{
						myTarget.spd -= 0.03f;
					}
					Vector3 position = target.transform.position;
					position.x += myTarget.spd;
					target.transform.position = position;
					// The same overshoot happens past pos1 before the target heads right again.
					if (!(target.transform.position.x > myTarget.pos1))
					{
						myTarget.goPos2 = true;
					}
				}
				break;
			}
			case 2:
				if (!myTarget.isHit)
				{
					// Time accumulates per physics step; with blinkTime 1 the target switches
					// between shown and hidden each second and the timer restarts at zero.
					myTarget.timer += Time.fixedDeltaTime;
					if (!(myTarget.timer < myTarget.blinkTime))
					{
						myTarget.timer = 0f;
						target.SetActiveRecursively(!target.active);
					}
				}
				break;
			}
		}
	}
}
