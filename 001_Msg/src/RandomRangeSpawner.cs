/*
 * Spawns pooled objects at random points inside a collider's bounds on a fixed interval. Start
 * makes the first spawn, or disables the component when no area is set. Update spawns again each
 * time PerSpawnTime has passed. SpawnTimes counts down the remaining rounds, and -1 means
 * unlimited.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomRangeSpawner : MonoBehaviour
{
    public List<PoolBehaviour> SpawnObjects = new List<PoolBehaviour>();
    public Collider SpawnArea;

    public float lastSpawnTime;

    public float PerSpawnTime;

    [Header("何回再生する -1=無限")] public int SpawnTimes = 0;

    [Header("AnimationEndでGameobjectを消滅する（自動追加）")] public bool useAnimationEndToReleaseObject = true;
    public bool useRandomSpawnObject = false;

    public void Start()
    {
        // Without an area, the component disables itself and never spawns.
        if (!SpawnArea)
        {
            enabled = false;
            return;
        }
        DoSpawn();
    }

    public void Update()
    {
        if (Time.time - lastSpawnTime >= PerSpawnTime)
        {
            // With the default SpawnTimes of 0, Start still spawns once, and DoSpawn then disables
            // the component.
            if (SpawnTimes > 0 || SpawnTimes == -1)
            {
                DoSpawn();
            }
        }
    }

    public void DoSpawn()
    {
        // Each round spawns every prototype once, or a single random prototype when
        // useRandomSpawnObject is set.
        var spawnCounter = SpawnObjects.Count;
        if (useRandomSpawnObject)
        {
            spawnCounter = 1;
        }

        for (int i = 0; i < spawnCounter; i++)
        {
            var pickObjectIndex = Random.Range(0, SpawnObjects.Count);
            GameObject obj = null;


            if (useRandomSpawnObject)
            {
                obj = SpawnObjects[pickObjectIndex].Create();
            }
            else
            {
                obj = SpawnObjects[i].Create();
            }

            if (useAnimationEndToReleaseObject)
            {
                var player = obj.GetComponentInChildren<SimpleAnimplayer>();
                if (player != null)
                {
                    // The object goes back to its pool when its animation ends.
                    player.AnimationEndEvent.AddListener(() => { Release(obj); });
                }
            }


            var spawnLocation = SpawnArea.transform.position;

            // Each axis gets a random offset of up to half the bounds size on either side of the
            // area's transform position.
            spawnLocation += new Vector3(
                Random.Range(
                    -SpawnArea.bounds.size.x / 2,
                    SpawnArea.bounds.size.x / 2
                ),
                Random.Range(
                    -SpawnArea.bounds.size.y / 2,
                    SpawnArea.bounds.size.y / 2
                ),
                Random.Range(
                    -SpawnArea.bounds.size.z / 2,
                    SpawnArea.bounds.size.z / 2
                )
            );


            obj.transform.position = spawnLocation;
        }

        // With SpawnTimes 3, the rounds leave 2, 1 and 0, and the third round disables the
        // component. -1 is never decremented.
        if (SpawnTimes > 0)
        {
            SpawnTimes--;
        }

        if (SpawnTimes == 0)
        {
            enabled = false;
        }


        lastSpawnTime = Time.time;
    }

    public void Release(GameObject target)
    {
        for (int i = 0; i < SpawnObjects.Count; i++)
        {
            // The first prototype whose name is contained in the object's name takes the object
            // back.
            if (target.name.Contains(SpawnObjects[i].name))
            {
                SpawnObjects[i].Release(target);
                break;
            }
        }
    }
}
