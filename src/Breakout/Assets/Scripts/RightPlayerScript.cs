/*
 * Mirrors the other paddle's controls on the arrow keys, setting only vertical velocity each
 * frame.
 */
using UnityEngine;

public class RightPlayerScript : MonoBehaviour{
    public float movementSpeed = 10;
    public virtual void Start (){
    }
    
    public virtual void Update (){
        // Up arrow wins when both arrows are held, because it is tested first.
        if (Input.GetKey(KeyCode.UpArrow)){
            var VerticalMovement = movementSpeed;
            var Velocity = gameObject.rigidbody2D.velocity;
            Velocity.y = VerticalMovement;
            gameObject.rigidbody2D.velocity = Velocity;
        }
        else{
            if (Input.GetKey(KeyCode.DownArrow)){
                var VerticalMovement = movementSpeed * - 1;
                var Velocity = gameObject.rigidbody2D.velocity;
                Velocity.y = VerticalMovement;
                gameObject.rigidbody2D.velocity = Velocity;
            }
            else{
                // Without this branch, the last speed would persist after the keys are released
                // and the paddle would keep sliding.
                var VerticalMovement = 0;
                var Velocity = gameObject.rigidbody2D.velocity;
                Velocity.y = VerticalMovement;
                gameObject.rigidbody2D.velocity = Velocity;
            }
        }
    }
    
}
