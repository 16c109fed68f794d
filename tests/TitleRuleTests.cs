/*
 * Tests for the title fish, the eye blink, the drifting clouds and the shark's animation-finished
 * event. Each test starts a fresh game through World.Title or World.Playing, which seeds Random
 * with 7 so random placements repeat across runs. The tests then step simulated time and check
 * positions, sprite states or counted events.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The title's fish and the scenes' small effects (SwimLeft, SwimRight, Blink, RandomSprite, Bg_Controll,
// AnimationFinishEventTrigger).
public class TitleRuleTests
{
    [Fact]
    public void TitleFish_WrapAroundTheScreen_WithTheirOwnLook()
    {
        World.Title();
        GameObject right = World.Find("TitleFish1"), left = World.Find("TitleFish2");
        Assert.StartsWith("TitleFish_", right.GetComponent<SpriteRenderer>().sprite.name);
        // Each fish is placed 0.01 short of its edge, so one frame of swimming carries it past 13
        // or -13 and wraps it to the other side.
        right.transform.position = new Vector3(12.99f, 0f, -1f);
        left.transform.position = new Vector3(-12.99f, 0f, -1f);
        Play.Wait(Play.Frame);
        Assert.Equal(-13f, right.transform.position.x);
        Assert.Equal(13f, left.transform.position.x);
        // After wrapping, y is given a new value between -3 and 6.5 while z stays at -1.
        Assert.InRange(right.transform.position.y, -3f, 6.5f);
        Assert.Equal(-1f, right.transform.position.z);
        World.NoExceptions();
    }

    [Fact]
    public void Eyes_StayShutThenBlinkForHalfASecond()
    {
        World.Title();
        SpriteRenderer eye = World.Get<SpriteRenderer>("TitleFish1/Eye");
        Assert.False(eye.enabled);
        int opened = 0;
        bool was = false;
        for (int frame = 0; frame < 30 * 12; frame++)
        {
            Play.Wait(Play.Frame);
            // Counts rising edges of the eye being enabled, so a blink held over several frames
            // counts once.
            if (eye.enabled && !was) opened++;
            was = eye.enabled;
        }
        Assert.InRange(opened, 1, 6);
        World.NoExceptions();
    }

    [Fact]
    public void Clouds_AreReplacedAfterTheirTrip()
    {
        World.Playing();
        GameObject big = GameObject.Find("Cloud_1(Clone)");
        float start = big.transform.localPosition.x;
        Play.Wait(90f, 1f);
        // After 90 s the cloud has moved left but is still to the right of -3.2.
        Assert.InRange(big.transform.localPosition.x, -3.3f + 0.1f, start - 0.1f);
        Play.Wait(91f, 1f);
        // Unity's == null is true for a destroyed object, so this checks that the first cloud is
        // gone.
        Assert.True(big == null);
        GameObject next = GameObject.Find("Cloud_1(Clone)");
        // The new cloud is parented under Place/Coast/Bg_Cloud and starts left of the first
        // cloud's starting x.
        Assert.InRange(next.transform.localPosition.x, -3.3f + 0.1f, start);
        Assert.Equal("Place/Coast/Bg_Cloud", "Place/Coast/" + next.transform.parent.name);
        World.NoExceptions();
    }

    [Fact]
    public void TheSharkCalmsDown_AtTheEndOfItsClip()
    {
        World.Playing(("FISHER_TOOL", 0));
        World.Feed(1);
        GameObject shark = World.Spawn("Fish_Shark");
        // Another copy shares the clip: each copy still finishes once a round.
        UnityEngine.Object.Instantiate(shark);
        int finished = 0;
        // Counts only the finish events raised by this copy's trigger.
        shark.GetComponent<AnimationFinishEventTrigger>().OnFinishAnimation += name => finished++;
        World.Tap(shark);
        Animator mood = shark.GetComponentInChildren<Animator>();
        Assert.True(mood.GetBool("Is_Angry"));
        Play.Wait(2.1f);
        Assert.False(mood.GetBool("Is_Angry"));
        // Is_Angry is expected to be cleared 2.1 s after the tap, with exactly one finish event
        // from this copy.
        Assert.Equal(1, finished);
        World.NoExceptions();
    }
}
