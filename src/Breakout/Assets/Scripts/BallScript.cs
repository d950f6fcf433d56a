/*
 * Drives the ball through its Rigidbody2D and counts bricks for two sides, each tracked by its own
 * counter. Start launches it leftward at BallSpeed. Collisions with paddles speed it up and bend
 * its vertical motion, while collisions with bricks destroy them and decrement the matching
 * counter. Each frame, Update loads a win screen once either counter hits zero and keeps
 * horizontal speed between BallSpeed and 35.
 */
using UnityEngine;

public class BallScript : MonoBehaviour{
    /// <summary>
    /// Current horizontal speed; paddle hits raise it by one up to 35.
    /// </summary>
    public float BallSpeed = 15;
    public int TotalBricksLeft = 20;
    public int TotalBricksLeft2 = 20;
    public virtual void Start (){
        // Negative, so the ball first travels left.
        var HorizontalSpeed = BallSpeed * - 1;
        var Velocity = gameObject.rigidbody2D.velocity;
        Velocity.x = HorizontalSpeed;
        gameObject.rigidbody2D.velocity = Velocity;
    }
    
    public virtual void OnCollisionEnter2D (Collision2D collisionInfo){
        if (collisionInfo.collider.tag == "Player"){
            // Only increments from 34 or below, so the ceiling is 35, matching the clamp in
            // Update.
            if (BallSpeed <= 34){
                BallSpeed++;
            }
            // Mixes half the ball's vertical speed, a third of the paddle's, and an upward bias of
            // 5; e.g. ball y 4 and paddle y 9 give 2 + 3 + 5 = 10.
            var VerticalSpeed = rigidbody2D.velocity.y / 2 + collisionInfo.collider.rigidbody2D.velocity.y / 3 + 5;
            var Velocity = rigidbody2D.velocity;
            Velocity.y = VerticalSpeed;
            rigidbody2D.velocity = Velocity;
            Debug.Log(BallSpeed);
        }
        else{
            // "Block" and "Block2" bricks feed separate counters, so each side's bricks end the
            // game independently.
            if (collisionInfo.collider.tag == "Block"){
                Debug.Log(TotalBricksLeft);
                Destroy(collisionInfo.collider.gameObject);
                TotalBricksLeft--;
            }
            else{
                if (collisionInfo.collider.tag == "Block2"){
                    Debug.Log(TotalBricksLeft2);
                    Destroy(collisionInfo.collider.gameObject);
                    TotalBricksLeft2--;
                }
            }
        }
    }
    
    public virtual void Update (){
        // Checked every frame, so a counter reaching zero triggers the load without waiting for
        // another collision.
        if (TotalBricksLeft <= 0){
            Application.LoadLevel("Win Screen P2");
        }
        if (TotalBricksLeft2 <= 0){
            Application.LoadLevel("Win Screen P1");
        }
        // Raises any horizontal speed below BallSpeed back to it while keeping direction; e.g.
        // with BallSpeed 20, x of -12 becomes -20, and x of exactly 0 becomes +20.
        if (gameObject.rigidbody2D.velocity.x < BallSpeed){
            if (gameObject.rigidbody2D.velocity.x > BallSpeed * - 1){
                if (gameObject.rigidbody2D.velocity.x >= 0){
                    var HorizontalRestart = BallSpeed;
                    var Velocity = gameObject.rigidbody2D.velocity;
                    Velocity.x = HorizontalRestart;
                    gameObject.rigidbody2D.velocity = Velocity;
                }
                else{
                    if (gameObject.rigidbody2D.velocity.x < 0){
                        var HorizontalRestart = BallSpeed * - 1;
                        var Velocity = gameObject.rigidbody2D.velocity;
                        Velocity.x = HorizontalRestart;
                        gameObject.rigidbody2D.velocity = Velocity;
                    }
                }
            }
        }
        // Hard cap at ±35 catches speeds the physics pushed beyond it, e.g. 40 becomes 35.
        if (gameObject.rigidbody2D.velocity.x > 35){
            var HorizontalRestart = 35;
            var Velocity = gameObject.rigidbody2D.velocity;
            Velocity.x = HorizontalRestart;
            gameObject.rigidbody2D.velocity = Velocity;
        }
        else{
            if (gameObject.rigidbody2D.velocity.x < -35){
                var HorizontalRestart = -35;
                var Velocity = gameObject.rigidbody2D.velocity;
                Velocity.x = HorizontalRestart;
                gameObject.rigidbody2D.velocity = Velocity;
            }
        }
    }
    
}
