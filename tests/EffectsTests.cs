/*
 * Tests small behaviours, each on objects built for it: hints tied to dragging or tapping, and
 * sorting layers set at start, on a target or while moving. It also covers the running tap with
 * its drops, fading bubbles and dirt rubbed away, plus one-off effects such as splash removal,
 * random sprites, sound on destroy, intro music and CheckNPlay reacting to its children's removal.
 * Hidden builds an inactive object for hints that must start off.
 */
using UnityEngine;
using Xunit;

public class EffectsTests {
    public EffectsTests() {
        Play.NewScene();
    }

    static GameObject Hidden(string name) {
        GameObject go = Play.Make(name, 0, 5);
        go.SetActive(false);
        return go;
    }

    [Fact]
    public void HintShowsWhileTheItemIsHeldAndGoesOnTargetOrTap() {
        GameObject target = Play.Make("Target", 4, 0, true);
        GameObject item = Play.Make("Item", 0, 0, true);
        item.AddComponent<Drag>();
        ShowHint show = item.AddComponent<ShowHint>();
        show.manualTarget = target.collider2D;
        show.myHint = Hidden("Hint");
        Play.Point(0, 0);
        Play.Press(0, 0);
        Assert.True(show.myHint.activeSelf);
        Play.Release();
        Assert.False(show.myHint.activeSelf);
        Play.Press(0, 0);
        Assert.True(show.myHint.activeSelf);
        Play.Point(4, 0);
        Assert.False(show.myHint.activeSelf);
        Play.Release();

        // The tap must destroy the board's hint, not just hide it, since the test checks for null.
        KillHintWhenTouch kill = Play.Make("Board", -4, 0, true).AddComponent<KillHintWhenTouch>();
        kill.myHint = Play.Make("BoardHint", -4, 2);
        Play.Tap(kill.transform.position);
        Assert.True(kill.myHint == null);
    }

    [Fact]
    public void SortingIsSetAtStartOnTargetAndWhileMoved() {
        SpriteRenderer still = Play.Make("Still", -4, 0).AddComponent<SpriteRenderer>();
        setLayer layer = still.gameObject.AddComponent<setLayer>();
        layer.LayerSort = 3;
        layer.LayerName = "Front";
        GameObject target = Play.Make("Target", 4, 0, true);
        GameObject packed = Play.Make("Packed", 0, 0, true);
        packed.AddComponent<Drag>();
        setLayerOnTarget onTarget = packed.AddComponent<setLayerOnTarget>();
        onTarget.getFrDrag = false;
        onTarget.target = target.collider2D;
        onTarget.newLayerName = "Bag";
        onTarget.newSortNum = 5;
        SpriteRenderer moved = Play.Make("Moved", 0, -3, true).AddComponent<SpriteRenderer>();
        moved.gameObject.AddComponent<Drag>();
        moved.gameObject.AddComponent<UpdateLayerOnMove>().newLayer = "Moving";
        // The renderer is added after setLayerOnTarget, yet the drag ending on the target is still
        // expected to apply layer Bag and order 5.
        SpriteRenderer packedSr = packed.AddComponent<SpriteRenderer>();

        Host.Frame(Play.Step);
        Assert.Equal(3, still.sortingOrder);
        Assert.Equal("Front", still.sortingLayerName);
        Play.Drag(new Vector3(0, 0, 0), new Vector3(4, 0, 0));
        Assert.Equal("Bag", packedSr.sortingLayerName);
        Assert.Equal(5, packedSr.sortingOrder);

        // Moving the pressed sprite one unit switches its layer to Moving, and a frame after
        // release it is expected back on Default.
        Play.Point(0, -3);
        Play.Press(0, -3);
        Play.Point(1, -3);
        Assert.Equal("Moving", moved.sortingLayerName);
        Play.Release();
        Host.Frame(Play.Step);
        Assert.Equal("Default", moved.sortingLayerName);
    }

    [Fact]
    public void WaterRunsDropsFallBubblesFadeAndRubbedDirtGoes() {
        GameObject tap = Play.Make("Tap", 0, 4, true);
        VoiNuoc voiNuoc = tap.AddComponent<VoiNuoc>();
        voiNuoc.aniH2o = tap.AddComponent<Animator>();
        voiNuoc.nuoc = Play.Make("Water", 0, 3);
        voiNuoc.myHint = Play.Make("TapHint", 0, 5);
        GameObject dropper = Play.Make("Dropper", 0, 3, false, voiNuoc.nuoc.transform);
        dropper.AddComponent<SpriteRenderer>();
        WaterDrop drop = dropper.AddComponent<WaterDrop>();
        drop._thing = Host.Prefab("Drop");
        drop.timeToMakeThing = 0.2f;

        GameObject plate = Play.Make("Plate", -4, 0, true);
        GameObject bubble = Play.Make("Bubble", -4, 0, true, plate.transform);
        bubble.AddComponent<ParticleSystem>();
        bubble.AddComponent<XaPhongCheckIn>();
        XoaBongBong rinse = Play.Make("Rinse", -4, 2).AddComponent<XoaBongBong>();
        rinse.delayTime = 1;
        rinse.waters = Play.Make("Waters", -4, 2);

        GameObject foam = Play.Make("Foam", 4, -3, true);
        foam.collider2D.size = new Vector2(3, 3);
        foam.AddComponent<SpawnThingOnMe>().thing = Host.Prefab("Spark");

        // At 0.9 s the rinse waters are still hidden and no drops exist. The tap sets the animator
        // stage to 1 and hides the tap hint.
        Play.Run(0.9f);
        Assert.False(rinse.waters.activeSelf);
        Assert.Equal(0, Play.Count("Drop(Clone)"));
        Play.Tap(tap.transform.position);
        Assert.Equal(1, voiNuoc.aniH2o.GetInteger("stage"));
        Assert.False(voiNuoc.myHint.activeSelf);
        // Within 0.2 s of the tap the waters are active and the foam holds one Spark. Two seconds
        // later drops exist and the bubble's start alpha has fallen, and four more seconds destroy
        // it.
        Play.Run(0.2f);
        Assert.True(rinse.waters.activeSelf);
        Assert.Equal(1, Play.Count("Spark(Clone)"));
        Play.Run(2);
        Assert.True(Play.Count("Drop(Clone)") > 0);
        Assert.True(bubble.GetComponent<ParticleSystem>().startColor.a < 1);
        Play.Run(4);
        Assert.True(bubble == null);

        GameObject dirt = Play.Make("Dirt", 0, -3, true);
        SpriteRenderer dirtSr = dirt.AddComponent<SpriteRenderer>();
        dirt.AddComponent<DestroyWhenTouchTag>().wineffect = Host.Prefab("Win");
        GameObject sponge = Play.Make("Sponge", 5, -3, true);
        sponge.tag = "WaterKill";
        Host.Frame(Play.Step);
        // The WaterKill-tagged sponge sits away from the dirt for one frame, then overlaps it.
        // Held still for 0.2 s, it leaves alpha at least 0.985, so only movement fades the dirt.
        // Alternating x by 0.2 over 90 frames rubs it away and leaves one Win effect.
        sponge.transform.position = new Vector3(0.3f, -3, 0);
        Play.Run(0.2f);
        Assert.True(dirtSr.color.a >= 0.985f);
        for (int i = 0; i < 90; i++) {
            sponge.transform.position = new Vector3(0.3f - 0.2f * (i % 2), -3, 0);
            Host.Frame(Play.Step);
        }
        Assert.True(dirt == null);
        Assert.Equal(1, Play.Count("Win(Clone)"));
    }

    [Fact]
    public void SmallEffectsPlayTheirPart() {
        GameObject splash = Play.Make("Splash", 0, 0);
        splash.AddComponent<DestroyWhenTouchScreen>();
        Sprite[] sprites = { new Sprite(), new Sprite() };
        SpriteRenderer random = Play.Make("Random", 0, 0).AddComponent<SpriteRenderer>();
        random.gameObject.AddComponent<RandomSpawn>().s = sprites;
        PlaySoundOnDestroy pop = Play.Make("Pop", 0, 0).AddComponent<PlaySoundOnDestroy>();
        pop.sound = new AudioClip();
        AudioSource music = Play.Make("Intro", 0, 0).AddComponent<AudioSource>();
        music.gameObject.AddComponent<intro>();
        CheckNPlay animated = Play.Make("Animated", 0, 0).AddComponent<CheckNPlay>();
        animated.myAni = animated.gameObject.AddComponent<Animator>();
        CheckNPlay moving = Play.Make("Moving", 0, 0).AddComponent<CheckNPlay>();
        moving.myO = Play.Make("Mover", 0, 0);
        moving.newPos = Play.Make("NewPos", 2, 2).transform;
        GameObject[] children = { Play.Make("Child", 0, 0, false, animated.transform), Play.Make("Child", 0, 0, false, moving.transform) };

        // One frame picks one of the two sprites and starts the intro music. A tap anywhere
        // removes the splash, and destroying pop leaves one One shot audio object.
        Host.Frame(Play.Step);
        Assert.Contains(random.sprite, sprites);
        Assert.True(music.isPlaying);
        Play.Tap(new Vector3(5, 5, 0));
        Assert.True(splash == null);
        Object.Destroy(pop.gameObject);
        Host.Frame(Play.Step);
        Assert.Equal(1, Play.Count("One shot audio"));

        Object.Destroy(children[0]);
        Object.Destroy(children[1]);
        // With its child destroyed, animated's stage is still 0 at 2.9 s and 1 by 3.1 s. Three
        // seconds later, moving's object is at the new position.
        Play.Run(2.9f);
        Assert.Equal(0, animated.myAni.GetInteger("stage"));
        Play.Run(0.2f);
        Assert.Equal(1, animated.myAni.GetInteger("stage"));
        Play.Run(3);
        Assert.Equal(new Vector3(2, 2, 0), moving.myO.transform.position);
    }
}
