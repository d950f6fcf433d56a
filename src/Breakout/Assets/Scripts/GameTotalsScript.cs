/*
 * Each frame, the R key reloads the "Breakout Vs." level and the Escape key quits the application.
 */
using UnityEngine;

public class GameTotalsScript : MonoBehaviour{
    public int PlayerOneBlocksRemaining = 20;
    public virtual void Start (){
    }
    
    public virtual void Update (){
        if (Input.GetKey(KeyCode.R)){
            Application.LoadLevel("Breakout Vs.");
        }
        if (Input.GetKey(KeyCode.Escape)){
            Application.Quit();
        }
    }
    
}
