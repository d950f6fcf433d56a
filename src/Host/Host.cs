// Host program: does Unity's part for Breakout Vs. (builds the levels, runs a frame a line of typed input, dispatches collisions, loads levels, quits).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Host{
    public static string level;
    public static List<GameObject> objects = new List<GameObject>();
    /// <summary>
    /// Counts Frame calls since the last Load; Print writes the wall geometry only when this is 1,
    /// the first frame after a load.
    /// </summary>
    static int frames;
    /// <summary>
    /// Load wires these by index as top, bottom, left and right walls, and Print lists them in that
    /// order.
    /// </summary>
    static readonly string[] walls = { "TopWall", "BottomWall", "LeftWall", "RightWall" };
    
    public static void Main (){
        Load("Breakout Vs.");
        string line;
        // Stops at end of input or after the first frame that returns false because a quit was
        // requested.
        while ((line = Console.ReadLine()) != null && Frame(line)){
        }
    }
    
    public static void Load (string name){
        level = name;
        frames = 0;
        objects.Clear();
        // Clearing the pending level and the quit flag keeps a request made in the old level from
        // firing again in the new one.
        Application.levelToLoad = null;
        Application.quitting = false;
        if (name == "Breakout Vs."){
            var cam = Add("Main Camera").AddComponent<Camera>();
            var ball = Add("Ball");
            ball.AddComponent<Rigidbody2D>();
            ball.AddComponent<BallScript>();
            ball.AddComponent<BallControls>();
            var border = cam.gameObject.AddComponent<BorderScript>();
            border.mainCam = cam;
            border.Player01 = Paddle<PlayerMoveScript>("Player01");
            border.Player02 = Paddle<RightPlayerScript>("Player02");
            border.topWall = Add(walls[0]).AddComponent<BoxCollider2D>();
            border.bottomWall = Add(walls[1]).AddComponent<BoxCollider2D>();
            border.leftWall = Add(walls[2]).AddComponent<BoxCollider2D>();
            border.rightWall = Add(walls[3]).AddComponent<BoxCollider2D>();
            // Blocks 0 to 19 are tagged Block and 20 to 39 Block2, so each tag starts with 20.
            for (var i = 0; i < 40; i++){
                var block = Add("Block " + i, i < 20 ? "Block" : "Block2");
                block.AddComponent<BoxCollider2D>();
                block.AddComponent<BlockScript>();
            }
        }
        // Every level gets a GameTotals object, including levels built without the arena.
        Add("GameTotals").AddComponent<GameTotalsScript>();
        // Start goes once to every object, in the order the objects were added.
        Send("Start", objects.ToArray());
    }
    
    static GameObject Add (string name, string tag = "Untagged"){
        var obj = new GameObject(name){ tag = tag };
        objects.Add(obj);
        return obj;
    }
    
    static Transform Paddle<T> (string name) where T : Component, new(){
        var paddle = Add(name, "Player");
        paddle.AddComponent<Rigidbody2D>();
        paddle.AddComponent<BoxCollider2D>();
        paddle.AddComponent<T>();
        return paddle.transform;
    }
    
    /// <summary>
    /// An object destroyed earlier in the frame stays in the list until the frame ends but is
    /// skipped here, so a repeated word moves on to the next match.
    /// </summary>
    static GameObject Find (string word) => objects.Find(o => !o.destroyed && (o.name == word || o.tag == word));
    
    /// <summary>
    /// Calls the public method named by message, if there is one, on each component of each
    /// receiver; the list is copied so components added during a call don't disturb the loop.
    /// </summary>
    static void Send (string message, GameObject[] receivers, params object[] arguments){
        foreach (var obj in receivers){
            foreach (var component in obj.components.ToArray()){
                component.GetType().GetMethod(message)?.Invoke(component, arguments);
            }
        }
    }
    
    public static bool Frame (string line){
        frames++;
        Input.held.Clear();
        var ball = Find("Ball");
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)){
            // IsDefined rejects numeric words such as "7", which TryParse accepts as undefined key
            // values.
            if (Enum.TryParse(word, out KeyCode key) && Enum.IsDefined(key)){
                Input.held.Add(key);
            }
            else if (ball != null && Find(word)?.GetComponent<Collider2D>() is Collider2D other){
                var velocity = ball.rigidbody2D.velocity;
                // The bounce happens before the message is sent: top and bottom walls flip y and
                // anything else flips x, so (-15, 4) hitting Player01 becomes (15, 4).
                if (word == "TopWall" || word == "BottomWall"){
                    velocity.y = -velocity.y;
                }
                else{
                    velocity.x = -velocity.x;
                }
                ball.rigidbody2D.velocity = velocity;
                // Only the ball is told of the collision; the other object gets no message.
                Send("OnCollisionEnter2D", new[]{ ball }, new Collision2D{ collider = other });
            }
        }
        Send("Update", objects.ToArray());
        objects.RemoveAll(o => o.destroyed);
        // A quit request wins over a pending level load.
        if (Application.levelToLoad != null && !Application.quitting){
            Load(Application.levelToLoad);
        }
        Print();
        return !Application.quitting;
    }
    
    static void Print (){
        var ball = Find("Ball");
        if (ball == null){
            Console.WriteLine(level);
            return;
        }
        var script = ball.GetComponent<BallScript>();
        var line = $"{level} | ball {ball.rigidbody2D.velocity} BallSpeed {script.BallSpeed}";
        foreach (var name in new[]{ "Player01", "Player02" }){
            var paddle = Find(name);
            line += $" | {name} x {paddle.transform.position.x} vy {paddle.rigidbody2D.velocity.y}";
        }
        line += $" | Block {objects.FindAll(o => o.tag == "Block").Count} Block2 {objects.FindAll(o => o.tag == "Block2").Count} | TotalBricksLeft {script.TotalBricksLeft} TotalBricksLeft2 {script.TotalBricksLeft2}";
        Console.WriteLine(line);
        foreach (var name in frames == 1 ? walls : new string[0]){
            var wall = Find(name).GetComponent<BoxCollider2D>();
            Console.WriteLine($"{name} center {wall.center} size {wall.size}");
        }
    }
}
