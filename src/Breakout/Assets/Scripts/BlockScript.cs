/*
 * Logs a message when its CheckCollision method receives a collision whose collider is tagged
 * "Respawn".
 */
using UnityEngine;

public class BlockScript : MonoBehaviour{
    public virtual void Start (){
    }
    
    public virtual void CheckCollision (Collision2D collisionInfo){
        if (collisionInfo.collider.tag == "Respawn"){
            Debug.Log("Collision Detected.");
        }
    }
    
    public virtual void Update (){
    }
    
}
