/*
 * Empty behaviour whose start and per-frame hooks do nothing.
 */
using UnityEngine;

public class BallControls : MonoBehaviour{
    public virtual void Start (){
    }
    
    public virtual void Update (){
    }
    
}
