/*
 * Turns messages into static events. SoldierBulletCollidePlayer is public and is called directly
 * through GetComponent. The other methods are private and are reached only through SendMessage on
 * the object named "Broadcaster". Each method raises its event only when a handler is attached.
 * The events are static, so handlers outlive the object and must unsubscribe, as GameController
 * does in OnDestroy.
 */
using UnityEngine;

/// <summary>
/// On the object named "Broadcaster": turns the messages the scripts send it into static events.
/// </summary>
public class EventBroadcaster : MonoBehaviour {

	public delegate void EventMsg();
	public static event EventMsg SoldierBulletCollidePlayerEventMsg;
	public static event EventMsg EnemyHeliDestroyedEventMsg;
	public static event EventMsg HeliBulletCollisionEventMsg;
	public static event EventMsg EnemySoldierDestroyedEventMsg;
	public static event EventMsg EnemySoldierDestroyedByHeadShotEventMsg;
	public static event EventMsg MineHitCollisionEventMsg;

	public void SoldierBulletCollidePlayer() {
		if (SoldierBulletCollidePlayerEventMsg != null) SoldierBulletCollidePlayerEventMsg();
	}

	void EnemyHeliDestroyed() {
		if (EnemyHeliDestroyedEventMsg != null) EnemyHeliDestroyedEventMsg();
	}

	void HeliBulletCollision() {
		if (HeliBulletCollisionEventMsg != null) HeliBulletCollisionEventMsg();
	}

	void EnemySoldierDestroyed() {
		if (EnemySoldierDestroyedEventMsg != null) EnemySoldierDestroyedEventMsg();
	}

	void EnemySoldierDestroyedByHeadShot() {
		if (EnemySoldierDestroyedByHeadShotEventMsg != null) EnemySoldierDestroyedByHeadShotEventMsg();
	}

	void MineHitCollision() {
		if (MineHitCollisionEventMsg != null) MineHitCollisionEventMsg();
	}
}
