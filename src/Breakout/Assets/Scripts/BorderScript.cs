/*
 * Rebuilds the play area each frame from the camera and screen size. It sizes and places four
 * one-unit-thick wall colliders just outside the visible edges, then pins the two paddles 250
 * pixels in from the left and right screen edges. Running in Update keeps walls and paddles
 * aligned after the window is resized.
 */
using UnityEngine;

public class BorderScript : MonoBehaviour{
    public Camera mainCam;
    public BoxCollider2D topWall;
    public BoxCollider2D bottomWall;
    public BoxCollider2D leftWall;
    public BoxCollider2D rightWall;
    public Transform Player01;
    public Transform Player02;
    public virtual void Start (){
    }
    
    public virtual void Update (){
        // Length is the world x of a point two screen widths to the right; with the camera centred
        // on the origin that spans three half-widths, wider than the view.
        topWall.size = new Vector2(mainCam.ScreenToWorldPoint(new Vector3((Screen.width * 2), 0, 0)).x, 1);
        // Offset by half the one-unit thickness so the wall's inner face lies on the screen edge.
        topWall.center = new Vector2( 0, (mainCam.ScreenToWorldPoint(new Vector3( 0, Screen.height, 0)).y + 0.5f));
        bottomWall.size = new Vector2(mainCam.ScreenToWorldPoint(new Vector3((Screen.width * 2), 0, 0)).x, 1);
        bottomWall.center = new Vector2( 0, (mainCam.ScreenToWorldPoint(new Vector3( 0, 0, 0)).y - 0.5f));
        leftWall.size = new Vector2(1, mainCam.ScreenToWorldPoint(new Vector3( 0, (Screen.height * 2), 0)).y);
        leftWall.center = new Vector2((mainCam.ScreenToWorldPoint(new Vector3( 0, 0, 0)).x - 0.5f), 0);
        rightWall.size = new Vector2(1, mainCam.ScreenToWorldPoint(new Vector3( 0, (Screen.height * 2), 0)).y);
        rightWall.center = new Vector2((mainCam.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x + 0.5f), 0);
        var Position = Player01.position;
        // Only x is overwritten, so vertical paddle movement from the input scripts survives.
        Position.x = mainCam.ScreenToWorldPoint(new Vector3(250, 0, 0)).x;
        Player01.position = Position;
        Position = Player02.position;
        Position.x = mainCam.ScreenToWorldPoint(new Vector3((Screen.width - 250), 0, 0)).x;
        Player02.position = Position;
    }
    
}
