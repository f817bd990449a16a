/*
 * The player's character: each Update moves it toward the last destination, eats every egg within
 * reach, and raises its hunger until it starves. At 0.05 per second a character that eats nothing
 * starves 20 s after starting full; each egg takes back 0.25, or 5 s.
 */
using UnityEngine;

public class Me : MonoBehaviour {
    public event System.Action<GameObject> OnCollectEgg;
    /// <summary>
    /// True when the character starved.
    /// </summary>
    public event System.Action<bool> OnDead;

    float speed = 5f;
    float hungerPerSecond = 0.05f;
    float eatingReach = 1f;
    float hungerPerEgg = 0.25f;

    Vector3 destination;
    float hunger;
    bool dead;

    void Awake()
    {
        // Starts with its destination at its own position, so it stands still until MoveTo.
        Stop();
    }

    public void MoveTo(Vector3 point)
    {
        destination = point;
    }

    public void Stop()
    {
        destination = transform.position;
    }

    /// <summary>
    /// 0 when full, 1 when starved.
    /// </summary>
    public float GetHungerLevel()
    {
        return hunger;
    }

    void Update()
    {
        if (dead)
        {
            return;
        }

        // MoveTowards stops at the destination rather than passing it.
        transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);

        foreach (string tag in new string[] { Constants.TagEgg, Constants.TagEggGold })
        {
            foreach (GameObject egg in GameObject.FindGameObjectsWithTag(tag))
            {
                if (Vector3.Distance(egg.transform.position, transform.position) <= eatingReach)
                {
                    hunger = Mathf.Max(hunger - hungerPerEgg, 0f);
                    OnCollectEgg(egg);
                    Destroy(egg);
                }
            }
        }

        hunger += hungerPerSecond * Time.deltaTime;
        // dead is set before OnDead, so the early return above keeps OnDead to one call.
        if (hunger >= 1f)
        {
            hunger = 1f;
            dead = true;
            Stop();
            OnDead(true);
        }
    }
}
