/*
 * Builds the coin table shared by the main and jungle scenes, and the dev spawner over it.
 * BuildTable lays out the tap zone, the front collector, the side portals and the dead zones at
 * fixed positions. BuildInactiveReferences then fills the table's hidden references: shields,
 * walls, aim spots for umbrellas and cannon, tagged coin and prize templates and the monkey,
 * finally moved under an inactive "prefabs" object. BuildSceneSpawner looks up those references by
 * name, so it only works while a table scene is loaded.
 */
using System.Linq;
using UnityEngine;

public static partial class World
{
	static void BuildSceneMain()
	{
		BuildTable();
		// Only the main scene has water, filled with arrays of 4.
		Make<pWaterAnimationController>("Water", null, 4);
	}

	static void BuildSceneJungle()
	{
		BuildTable();
	}

	// The coin table: its hidden objects and prefabs, where the player taps, what banks or loses what falls off, its powers.
	static void BuildTable()
	{
		BuildInactiveReferences();
		// x -2.85 is midway between the side zones at -4.9 and -0.8, and the width of 3.1 spans
		// most of that gap.
		Place(Make("DropZone"), -2.85f, 2f, 4.8f, 3.1f).AddComponent<eDropZoneClick>();
		Place(Make("FrontCollector"), -2.85f, -1f, 0f, 3.1f).AddComponent<cFrontCollector>();
		Make("Dozer").AddComponent<BoxCollider>();
		foreach (float x in new[] { -4.9f, -0.8f })
		{
			// An x below -2 is the left side: -4.9 gives DeadZoneLeft and -0.8 gives
			// DeadZoneRight.
			GameObject side = Place(Make(x < -2f ? "DeadZoneLeft" : "DeadZoneRight"), x, -1f, 2f, 0.5f);
			side.AddComponent<cDeadZone>();
			side.AddComponent<ePrizeAww>();
			// Each portal sits half a unit above its dead zone. World.Fall moves an item to the
			// portal and then to the dead zone, and each gets OnTriggerEnter; sidePortal marks
			// this collector as a side catch.
			Place(Make(x < -2f ? "PortalLeft" : "PortalRight"), x, -0.5f, 2f, 0.5f).AddComponent<cFrontCollector>().sidePortal = true;
		}
		Make<ZombieHelper>("Zombies").zombieWarning.SetActive(false);
		Make("Pigmies").AddComponent<PigmeUmbrella>();
		// the debug menu's switch of the development build
		Make("VideoApp").AddComponent<BoxCollider>().gameObject.AddComponent<eVideoAppClick>();
	}

	static GameObject Place(GameObject go, float x, float y, float z, float width)
	{
		go.transform.position = new Vector3(x, y, z);
		// Width runs along x; the collider is 1 deep and 1 high.
		go.AddComponent<BoxCollider>().size = new Vector3(width, 1f, 1f);
		return go;
	}

	static void BuildInactiveReferences()
	{
		// Length 3 gives three umbrellas, each given a collider, a body and a scaler in the loop
		// below.
		pInactiveReferences refs = Make<pInactiveReferences>("InactiveReferences", null, 3);
		foreach (GameObject shield in new[] { refs.shieldLeft1, refs.shieldLeft2, refs.shieldLeft3, refs.shieldRight1, refs.shieldRight2, refs.shieldRight3 })
		{
			shield.AddComponent<Renderer>();
			shield.AddComponent<ShieldRimShade>();
			shield.AddComponent<ShieldPropRotate>().rotSpeed = 2f;
		}
		// Each wall moves half a unit inward: the left one from -4.9 at speed 2 to -4.4, the right
		// one from -0.8 at speed -2 to -1.3.
		Wall(refs.shieldLeftWall, -4.9f, 2f, -4.4f);
		Wall(refs.shieldRightWall, -0.8f, -2f, -1.3f);
		for (int i = 0; i < 3; i++)
		{
			refs.leftDummyBalls.Add(Make("leftDummyBall" + i, refs.transform));
			refs.rightDummyBalls.Add(Make("rightDummyBall" + i, refs.transform));
			refs.umbrellas[i].AddComponent<SphereCollider>();
			refs.umbrellas[i].AddComponent<Rigidbody>();
			refs.umbrellas[i].AddComponent<ScaleUmbrella>();
		}
		// the pigmies shoot from the table's back corners, at the table between its middle and their side
		Spot(refs.umbrellaLeftSource, -0.8f, 2f, 4.8f);
		Spot(refs.umbrellaRightSource, -4.9f, 2f, 4.8f);
		// For example, umbrellaLeftSource at x -0.8 aims between umbrellaMid at -2.85 and
		// umbrellaLeftMax at -1.3, at z 2; the cannon's spots below follow the same pattern at z
		// 1.
		Spot(refs.umbrellaLeftMax, -1.3f, 0f, 2f);
		Spot(refs.umbrellaRightMax, -4.4f, 0f, 2f);
		Spot(refs.umbrellaMid, -2.85f, 0f, 2f);
		Spot(refs.cannonLeftSource, -0.75f, 1.75f, 4.8f);
		Spot(refs.cannonRightSource, -4.53f, 1.75f, 4.8f);
		Spot(refs.cannonLeftMax, -1.3f, 0f, 1f);
		Spot(refs.cannonRightMax, -4.4f, 0f, 1f);
		Spot(refs.cannonMid, -2.85f, 0f, 1f);
		refs.cannonMissile.AddComponent<Rigidbody>();
		refs.cannonMissile.AddComponent<eCannonHit>();
		refs.comet.AddComponent<Rigidbody>();
		GameObject[] items = { refs.coin, refs.coinSmall, refs.coinTypeBonus, refs.coinTypeXP, refs.coinTypeKarma, refs.coinTypeBlitz, refs.coinTypeComet,
			refs.coinTypeSidePortal, refs.coinTypePrize, refs.coinTypePremium, refs.coinTypeJoker, refs.spinToken, refs.coin25, refs.potion };
		// Tags match items by index, so both arrays must keep the same length and order: items[0]
		// gets "coin", items[12] gets "coin25" and items[13] gets "potion".
		string[] tags = { "coin", "smallCoin", "bonusCoin", "xpCoin", "karmaCoin", "blitzCoin", "cometCoin", "portalCoin", "prizeCoin", "premiumCoin", "jokerCoin", "spinToken", "coin25", "potion" };
		for (int i = 0; i < items.Length; i++)
		{
			items[i].tag = tags[i];
			items[i].AddComponent<Rigidbody>();
			items[i].AddComponent<BoxCollider>();
		}
		// Ten prize templates, prize1 to prize10, with prizeId matching the number. The "prize"
		// tag is what makes the host print their copies and lets World.Fall find them.
		refs.prizes = new GameObject[10];
		for (int i = 0; i < refs.prizes.Length; i++)
		{
			refs.prizes[i] = Make("prize" + (i + 1), refs.transform);
			refs.prizes[i].tag = "prize";
			refs.prizes[i].AddComponent<Rigidbody>();
			refs.prizes[i].AddComponent<MeshCollider>();
			refs.prizes[i].AddComponent<pOriginalPrizeState>().prizeId = i + 1;
		}
		foreach (GameObject eventPrize in refs.eventPrize)
		{
			// The EventPrefab tag is also one whose copies the host prints.
			eventPrize.tag = "EventPrefab";
			eventPrize.AddComponent<Rigidbody>();
			eventPrize.AddComponent<BoxCollider>();
		}
		// a prefab: hidden until the power sends a copy in; it walks from the front onto the table and throws ahead of it
		refs.angryMonkey.SetActive(false);
		refs.angryMonkey.AddComponent<Animator>();
		// The monkey is filled while it is hidden; the speeds and spots set below override what
		// Fill supplied.
		MonkeyCoconutAnimation monkey = Engine.Fill(refs.angryMonkey.AddComponent<MonkeyCoconutAnimation>());
		monkey.zSpeed = 2f;
		monkey.targetZ = 2f;
		monkey.yRotationSpeed = 5f;
		// It starts at z -1, in front of the front collector at z 0, and walks to z 2. Its spawn
		// spot is set 2 up and 0.5 ahead of it, and its target spot 3 ahead.
		Spot(refs.angryMonkey, -2.85f, 0f, -1f);
		monkey.spawnSource.transform.localPosition = new Vector3(0f, 2f, 0.5f);
		monkey.targetSource.transform.localPosition = new Vector3(0f, 0f, 3f);

		// the prefabs are templates, not on the table: only their copies are
		GameObject prefabs = Make("prefabs", refs.transform);
		// Under an inactive parent the templates are inactive, and FindGameObjectsWithTag skips
		// inactive objects, so World.OnTable only sees copies.
		prefabs.SetActive(false);
		foreach (GameObject prefab in items.Concat(refs.prizes).Concat(refs.umbrellas).Concat(refs.eventPrize)
			.Concat(new[] { refs.comet, refs.cannonMissile, refs.cannonCoinFireEffect, refs.pfx_special_spawn, refs.pfx_prizeCollect, refs.angryMonkey }))
		{
			prefab.transform.SetParent(prefabs.transform, false);
		}
	}

	static void Spot(GameObject spot, float x, float y, float z)
	{
		spot.transform.position = new Vector3(x, y, z);
	}

	static void Wall(GameObject wall, float x, float speed, float targetX)
	{
		wall.transform.position = new Vector3(x, 0f, 2f);
		ShieldWallMove move = wall.AddComponent<ShieldWallMove>();
		move.xSpeed = speed;
		move.targetX = targetX;
	}

	// The dev spawner, over the table: what to spawn, then where.
	static void BuildSceneSpawner()
	{
		Transform group = Make("SceneGroup").transform;
		// This needs a table scene's InactiveReferences to be active; otherwise Find returns null.
		pInactiveReferences refs = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
		foreach (GameObject item in new[] { refs.coin, refs.coinTypeBonus, refs.coinTypeXP, refs.coinTypeKarma, refs.coinTypeBlitz, refs.coinTypeComet,
			refs.coinTypeSidePortal, refs.coinTypePrize, refs.coinTypePremium, refs.coinTypeJoker, refs.spinToken, refs.coin25, refs.potion, refs.prizes[0] })
		{
			// One pick per spawnable template, named after it; for example, the first prize
			// template gives "Pick_prize1".
			Make("Pick_" + item.name, group).AddComponent<eSpawnPickClick>().spawn = item;
		}
		Make("RandomSpawn", group).AddComponent<eRandomSpawnClick>();
		Make("EdgeSpawn", group).AddComponent<eEdgeSpawnClick>();
		Make("PrizeSpawn", group).AddComponent<ePrizeSpawnClick>();
		Make("ResetTable", group).AddComponent<eResetTableClick>();
		Make("TempPrizeSpawn", group).AddComponent<eTempPrizeSpawn>();
		Make("ResetCoins", group).AddComponent<eResetCoins>();
		Make("SpawnerClose", group).AddComponent<eLabCloseClick>();
		group.gameObject.AddComponent<eDevSpawnerSceneLoaded>();
	}
}
