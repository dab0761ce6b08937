/*
 * Moves its object along negative X at speed units per second while spinning it about the up axis
 * at speed*100 degrees per second (2 and 200 by default). It destroys the object once more than 15
 * s have passed since Start.
 */
using System;

[Serializable]
public class game_menu_perekati : UnityEngine.MonoBehaviour
{
    public game_menu_perekati()
    {
        speed = 2;
    }
    
    public virtual void Start()
    {
        strTime = UnityEngine.Time.time;
    }
    
    public virtual void Update()
    {
        UnityEngine.Vector3 position = transform.position;
        position.x -= speed * UnityEngine.Time.deltaTime;
        transform.position = position;
        transform.Rotate(UnityEngine.Vector3.up * (speed * 100) * UnityEngine.Time.deltaTime);
        if (!(UnityEngine.Time.time - strTime <= 15))
            UnityEngine.Object.Destroy(gameObject);
    }
    
    public virtual void Main()
    {
    }

    public int speed;
    
    public float strTime;
}
