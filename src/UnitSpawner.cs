/*
 * Once Game raises OnStart, every 2 s a chick appears at a random point up to 8 units from the
 * centre, and 1 s later an egg replaces it at the same point; OnEnd stops all of it. Each unit
 * made is announced through OnSpawn.
 */
using UnityEngine;
using System.Collections;

public class UnitSpawner : MonoBehaviour {
    public event System.Action<GameObject> OnSpawn;

    float interval = 2f;
    float layingTime = 1f;
    float radius = 8f;

    void Start()
    {
        Game.GetInstance().OnStart += (Me me) => StartCoroutine(SpawnChicks());
        Game.GetInstance().OnEnd += StopAllCoroutines;
    }

    IEnumerator SpawnChicks()
    {
        while (true)
        {
            yield return new WaitForSeconds(interval);
            // One chick in five is golden.
            StartCoroutine(LayEgg(Random.Range(0, 5) == 0));
        }
    }

    /// <summary>
    /// The chick lays its egg where it appeared, then leaves.
    /// </summary>
    IEnumerator LayEgg(bool golden)
    {
        // A random direction, scaled by a random distance from 0 to radius.
        Vector3 point = new Vector3(Random.Range(-1f, 1f), 0, Random.Range(-1f, 1f)).normalized * Random.Range(0f, radius);
        GameObject chick = Spawn(golden ? Unit.ChickGold : Unit.Chick, point);

        yield return new WaitForSeconds(layingTime);

        Spawn(golden ? Unit.EggGold : Unit.Egg, point);
        Destroy(chick);
    }

    GameObject Spawn(Unit unit, Vector3 point)
    {
        GameObject go = UnitFactory.CreateUnit(unit, point, Quaternion.identity, false);
        OnSpawn(go);
        return go;
    }
}
