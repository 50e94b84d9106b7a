/*
 * cSpawner.coinRefData holds this component, and that is how cTable and cTableFence reach it. The
 * fence shield shows shieldLeftWall and shieldRightWall for its time, then resets and hides them.
 * SendAngryMonkey instantiates angryMonkey and activates the copy, and SpawnComet spawns comet
 * through cSpawner.TableSpawn and destroys it after three seconds.
 */
using System.Collections.Generic;
using UnityEngine;

// The table's objects that start hidden (shields, dozer glows) and the prefabs spawned on it.
public class pInactiveReferences : MonoBehaviour
{
	// coin shields
	public GameObject shieldLeft1;
	public GameObject shieldLeft2;
	public GameObject shieldLeft3;
	public GameObject shieldRight1;
	public GameObject shieldRight2;
	public GameObject shieldRight3;
	/// <summary>
	/// Each wall needs a ShieldWallMove component, whose Reset the fence coroutine calls before
	/// hiding it.
	/// </summary>
	public GameObject shieldLeftWall;
	public GameObject shieldRightWall;
	public GameObject dozerGlow;
	public GameObject dozerGlow1;
	public GameObject dozerGlow2;

	// pigmies: umbrellas and the coin cannons
	public GameObject pigmyMeshLeft;
	public GameObject pigmyMeshRight;
	public List<GameObject> leftDummyBalls;
	public List<GameObject> rightDummyBalls;
	public GameObject[] umbrellas;
	public GameObject umbrellaLeftSource;
	public GameObject umbrellaRightSource;
	public GameObject umbrellaLeftMax;
	public GameObject umbrellaRightMax;
	public GameObject umbrellaMid;
	public GameObject cannonLeftSource;
	public GameObject cannonRightSource;
	public GameObject cannonLeftMax;
	public GameObject cannonRightMax;
	public GameObject cannonMid;
	public GameObject cannonLeftMesh;
	public GameObject cannonRightMesh;
	public GameObject coinSmall;
	public GameObject cannonCoinFireEffect;

	// angry monkey and its coconuts
	public GameObject angryMonkey;
	public GameObject cannonMissile;

	// coins
	public GameObject coin;
	public GameObject coinTypeBonus;
	public GameObject coinTypeXP;
	public GameObject coinTypeKarma;
	public GameObject coinTypeBlitz;
	public GameObject coinTypeComet;
	public GameObject coinTypeSidePortal;
	public GameObject coinTypePrize;
	public GameObject coinTypePremium;
	public GameObject coinTypeJoker;
	public GameObject spinToken;
	public GameObject coin25;
	public GameObject potion;
	/// <summary>
	/// Needs a Rigidbody, since SpawnComet sets each copy's velocity straight down.
	/// </summary>
	public GameObject comet;

	// prizes by id (1..10), event prizes by cEventsManager.EventType
	public GameObject[] prizes;
	public GameObject[] eventPrize;

	public GameObject pfx_special_spawn;
	public GameObject pfx_prizeCollect;
}
