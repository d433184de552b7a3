/*
 * Shrinks a health bar's x scale by one share of the player's total health each time a soldier
 * bullet event arrives, and hides the bar once the game is over.
 */
using UnityEngine.UI;
using UnityEngine;


public class HealthBarManager : MonoBehaviour
{
    public GameObject HealthBar;

    private Renderer renderer;

void Start()
    {
        renderer = HealthBar.GetComponent<Renderer>();
        // Subscribes in Start and unsubscribes in OnDestroy, so a destroyed manager leaves the static
        // event.
        EventBroadcaster.SoldierBulletCollidePlayerEventMsg += ManageHealthBarEnemyBulletHit;
    }

    void Update()
    {
        
    }

    void OnDestroy()
    {
        EventBroadcaster.SoldierBulletCollidePlayerEventMsg -= ManageHealthBarEnemyBulletHit;
    }

    private void ManageHealthBarEnemyBulletHit()
    { 
            ManageHealthBar();
    }

    /// <summary>
    /// Each call takes 1/playerTotalHealth off the x scale, e.g. with 20 total health a bar at
    /// scale 1 loses 0.05 per hit and reaches 0 after 20 hits.
    /// </summary>
    public void ManageHealthBar() {
        float decrementPer = 0.0f;
        decrementPer = 1.0f / Constants.playerTotalHealth;
        if (HealthBar) {
            if(!Constants.isGameOver){
                HealthBar.transform.localScale += new Vector3(-decrementPer, 0, 0);
            }
            else{
                HealthBar.SetActive(false);
            }
        }
        
    }

}
