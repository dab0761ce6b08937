/*
 * Clones spawnObj at this object's position and rotation each time more than spawnLimit seconds
 * have passed since the last clone.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class game_menu_perekatiSpawn : MonoBehaviour
{
    public virtual void Start()
    {
        spawnTime = Time.time;
        // Range(1, 1) yields 1, so the first clone appears after about one second.
        spawnLimit = Random.Range(1, 1);
    }
    
    public virtual void Update()
    {
        if (!(Time.time - spawnTime <= spawnLimit))
        {
            UnityEngine.Object.Instantiate(spawnObj, transform.position, transform.rotation);
            spawnTime = Time.time;
            // The int overload excludes 30, so later gaps are 20 to 29 seconds.
            spawnLimit = Random.Range(20, 30);
        }
    }
    
    public virtual void Main()
    {
    }

    public GameObject spawnObj;
    
    public float spawnTime;
    
    public int spawnLimit;
}
