/*
 * Tracks a helicopter's hit points and turns it into a falling wreck when they run out.
 * ApplyDamage removes one point per call and calls Dead at zero. Dead spawns an effect, notifies
 * the Broadcaster object, shows fire, hides the sprite, disables the AI and controller, and adds a
 * heavy Rigidbody. Hitting water sinks it through a coroutine, and hitting an island destroys it
 * at once.
 */
using System.Collections;
using UnityEngine;

public class DamageManagerHeli : MonoBehaviour
{
    public AudioClip[] HitSound;
    public GameObject Effect;

    private int HPmax;
    public int HP = 100;

    public GameObject OnFireParticle;

    private int damage = 1;


    // Use this for initialization
    void Start()
    {
        HPmax = HP;
    }
    public void ApplyDamage() // damage detection
    {
        // Hits on a dead helicopter are ignored, so Dead runs only once; starting from HP 100, the
        // hundredth call kills it.
        if (HP <= 0)
        {
            return;
        }
        Debug.Log("In apply damage");
        HP -= damage;

        if (HP <= 0)
        {
            Dead();

        }
    }
    private void Dead()
    {
        // If no Effect is assigned, the whole death sequence is skipped.
        if (Effect)
        {
            GameObject g = (GameObject)Instantiate(Effect, transform.position, Quaternion.identity);

            GameObject.Find("Broadcaster").SendMessage("EnemyHeliDestroyed");

            OnFireParticle.SetActive(true);
            GetComponentInChildren<SpriteRenderer>().gameObject.SetActive(false);
            GetComponent<HeliAIScriptPoliceChase>().enabled = false;
            GetComponent<CharacterController>().enabled = false;
            gameObject.AddComponent<Rigidbody>().mass = 1000;
            GetComponent<Rigidbody>().isKinematic = false;

            Destroy(g, 2f);

        }
    }
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "water")
        {

            GameObject g = (GameObject)Instantiate(Effect, transform.position, Quaternion.identity);
            StartCoroutine(SinkHeli());
            Destroy(g, 2f);
        }
        if (collision.collider.tag == "island")
        {
            GameObject o = (GameObject)Instantiate(Effect, transform.position, Quaternion.identity);

            Destroy(gameObject);
            Destroy(o, 2f);
        }
    }
    IEnumerator SinkHeli()
    {
        yield return new WaitForSeconds(.5f);
        // Disabling the collider lets the wreck drop through the water; the mass change uses the
        // Rigidbody that Dead added.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        gameObject.GetComponent<Rigidbody>().mass = 10;

        Destroy(gameObject, 5f);
    }

}
