/*
 * xUnit tests drive a freshly loaded Breakout Vs. level through Host: they feed Host.Frame lines
 * of key names and collision words, then check ball and paddle velocities, brick counters, object
 * counts and the loaded level. Host and the stubbed engine keep static state, so each test relies
 * on the constructor's Load to reset the object list, the frame count, the pending level and the
 * quit flag. One test instead runs Host.Main against redirected console input and output.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BreakoutTests{
    /// <summary>
    /// Unlike Host's lookup, this one doesn't skip destroyed objects; between frames Host has
    /// already removed them.
    /// </summary>
    static GameObject Find (string word) => Host.objects.Find(o => o.name == word || o.tag == word);
    static Rigidbody2D Ball => Find("Ball").rigidbody2D;
    static BallScript Script => Find("Ball").GetComponent<BallScript>();
    
    public BreakoutTests (){
        Host.Load("Breakout Vs.");
    }
    
    [Fact]
    public void ServeSetsOffLeftAtBallSpeed (){
        Assert.Equal(new Vector2(-15, 0), Ball.velocity);
    }
    
    [Fact]
    public void PaddleReturnSpeedsUpToThirtyFiveAndLifts (){
        Host.Frame("W");
        // The collision is handled before Update, so Player01 still moves at the 10 set by W in
        // the previous frame; the expected y is built from the incoming 4 and that 10.
        Ball.velocity = new Vector2(-15, 4);
        Host.Frame("Player01");
        Assert.Equal(16, Script.BallSpeed);
        Assert.Equal(4 / 2f + 10 / 3f + 5, Ball.velocity.y, 3);
        // After 26 returns in all, BallSpeed must stop at 35.
        for (var i = 0; i < 25; i++){
            Host.Frame("Player01");
        }
        Assert.Equal(35, Script.BallSpeed);
    }
    
    [Fact]
    public void BlockBreakRemovesTheBlockAndCountsItsTag (){
        // One line can carry several hits; the two Block2 words reach two different blocks, and
        // LeftWall only bounces the ball.
        Host.Frame("Block Block2 Block2 LeftWall");
        Assert.Equal((19, 18), (Script.TotalBricksLeft, Script.TotalBricksLeft2));
        Assert.Equal(19, Host.objects.FindAll(o => o.tag == "Block").Count);
        Assert.Equal(18, Host.objects.FindAll(o => o.tag == "Block2").Count);
    }
    
    [Theory]
    [InlineData("Block", "Win Screen P2")]
    [InlineData("Block2", "Win Screen P1")]
    public void WinLoadsTheOtherPlayersScreen (string tag, string screen){
        for (var i = 0; i < 20; i++){
            Host.Frame(tag);
        }
        Assert.Equal(screen, Host.level);
    }
    
    [Theory]
    [InlineData(3, 15)]
    [InlineData(-3, -15)]
    [InlineData(50, 35)]
    [InlineData(-50, -35)]
    public void BallSpeedIsRestoredWithItsSignAndHeldAtThirtyFive (float x, float expected){
        Ball.velocity = new Vector2(x, 0);
        // An empty line still runs Update: 3 is raised to 15 and 50 is held at 35, each keeping
        // its sign.
        Host.Frame("");
        Assert.Equal(expected, Ball.velocity.x);
    }
    
    [Theory]
    [InlineData("Player01", "W", "S")]
    [InlineData("Player02", "UpArrow", "DownArrow")]
    public void PaddleMovesWithItsKeys (string name, string up, string down){
        var body = Find(name).rigidbody2D;
        // A key counts only in the frame whose line names it, so the empty line stops the paddle.
        Host.Frame(up);
        Assert.Equal(10, body.velocity.y);
        Host.Frame(down);
        Assert.Equal(-10, body.velocity.y);
        Host.Frame("");
        Assert.Equal(0, body.velocity.y);
    }
    
    [Fact]
    public void ArenaWallsAndPaddlesStandAtTheScreenEdges (){
        Host.Frame("");
        BoxCollider2D Wall (string name) => Find(name).GetComponent<BoxCollider2D>();
        // These match the stub camera: half height 5 and half width 5 × 1024 / 768 ≈ 6.667, each
        // pushed out by half the wall's 1-unit thickness, giving 5.5 and 7.167.
        Assert.Equal(new Vector2(20, 1), Wall("TopWall").size);
        Assert.Equal(new Vector2(0, 5.5f), Wall("TopWall").center);
        Assert.Equal(new Vector2(0, -5.5f), Wall("BottomWall").center);
        Assert.Equal(new Vector2(1, 15), Wall("LeftWall").size);
        Assert.Equal(-7.167, Wall("LeftWall").center.x, 3);
        Assert.Equal(7.167, Wall("RightWall").center.x, 3);
        Assert.Equal(-3.411, Find("Player01").transform.position.x, 3);
        Assert.Equal(3.411, Find("Player02").transform.position.x, 3);
    }
    
    [Fact]
    public void RestartReloadsTheLevelAndEscapeQuits (){
        Host.Frame("Block");
        Assert.True(Host.Frame("R"));
        Assert.Equal(20, Script.TotalBricksLeft);
        Assert.False(Host.Frame("Escape"));
    }
    
    [Fact]
    public void BlockReportLogsOnlyRespawnCollisions (){
        string Report (string tag){
            var output = new StringWriter();
            Console.SetOut(output);
            // The object that is hit is built here and never added to Host.objects.
            Find("Block").GetComponent<BlockScript>().CheckCollision(new Collision2D{ collider = new GameObject(tag){ tag = tag }.AddComponent<BoxCollider2D>() });
            return output.ToString();
        }
        Assert.Equal("Collision Detected." + Environment.NewLine, Report("Respawn"));
        Assert.Equal("", Report("Player"));
    }
    
    [Fact]
    public void PlayRunsAMatchToAWinScreenAndBack (){
        // W and then "W Player01" make one return at speed 16, twenty Block lines win for player
        // 2, R goes back to the arena and Escape ends Main, leaving the last W unread.
        var input = new StringReader("W\nW Player01\n" + string.Concat(Enumerable.Repeat("Block\n", 20)) + "\nR\nEscape\nW\n");
        var output = new StringWriter();
        Console.SetIn(input);
        Console.SetOut(output);
        Host.Main();
        var lines = output.ToString().Split(Environment.NewLine);
        Assert.Contains(lines, line => line.Contains("BallSpeed 16"));
        Assert.Contains("Win Screen P2", lines);
        Assert.Equal("Breakout Vs.", Host.level);
        Assert.Equal("W", input.ReadLine());
    }
}
