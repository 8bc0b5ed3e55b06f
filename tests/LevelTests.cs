/*
 * Tests level flow: two doors sharing a hint and a store, a swipe detector fed raw touches, and
 * the nextScene button driven by checkWin. DoorOpen.status is static, and the tests read it as the
 * number of doors opened across both instances.
 */
using UnityEngine;
using Xunit;

public class LevelTests {
    public LevelTests() {
        Play.NewScene();
    }

    [Fact]
    public void EachDoorOpensOnceAndTheSecondSlidesTheStoreIn() {
        GameObject hint = Play.Make("StartHint", 0, 3), store = Play.Make("Store", 8, 0);
        DoorOpen[] doors = new DoorOpen[2];
        for (int i = 0; i < 2; i++) {
            GameObject door = Play.Make("Door" + i, -2 + 4 * i, 0, true);
            door.AddComponent<Animator>();
            doors[i] = door.AddComponent<DoorOpen>();
            doors[i].startHint = hint;
            doors[i].store = store;
        }
        hint.SetActive(false);
        // A single frame is expected to turn the start hint back on.
        Host.Frame(Play.Step);
        Assert.True(hint.activeSelf);

        Play.Tap(doors[0].transform.position);
        Assert.Equal(2, doors[0].GetComponent<Animator>().GetInteger("stage"));
        Assert.False(hint.activeSelf);
        // A second tap on the same door leaves status at 1, so each door counts once. After the
        // second door, the store reaches (-7.23, -0.58) within 5.1 s.
        Play.Tap(doors[0].transform.position);
        Assert.Equal(1, DoorOpen.status);
        Play.Tap(doors[1].transform.position);
        Assert.Equal(2, DoorOpen.status);
        Play.Run(5.1f);
        Assert.Equal(new Vector3(-7.23f, -0.58f, 0f), store.transform.position);
    }

    /// <summary>
    /// Records each swipe as a letter and, on a right swipe, shifts NewPotision one unit in x,
    /// which the object is expected to reach.
    /// </summary>
    class Swiper : SwipeScript {
        public string swiped = "";
        public override void OnSwipeRight() { swiped += "R"; NewPotision.x += 1; }
        public override void OnSwipeLeft() { swiped += "L"; }
        public override void OnSwipeUp() { swiped += "U"; }
        public override void OnSwipeDown() { swiped += "D"; }
    }

    /// <summary>
    /// Sends one Began touch at (100, 100) for a frame, clears touches for the given time, then
    /// sends one Ended touch offset by (dx, dy).
    /// </summary>
    static void Swipe(float dx, float dy, float seconds) {
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(100, 100) } };
        Host.Frame(Play.Step);
        Input.touches = new Touch[0];
        Play.Run(seconds);
        Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(100 + dx, 100 + dy) } };
        Host.Frame(Play.Step);
        Input.touches = new Touch[0];
    }

    [Fact]
    public void QuickLongTouchesSwipeByTheirLargerAxis() {
        Swiper swiper = Play.Make("Swiper", 0, 0).AddComponent<Swiper>();
        // The expected result is RDLU: (100, 30) is right, (-20, -80) down, (-60, 0) left and (0,
        // 60) up. The 0.6 s swipe and the 40-unit swipe register nothing, so there is a time limit
        // and a minimum distance.
        Swipe(100, 30, 0.2f);
        Swipe(-20, -80, 0.2f);
        Swipe(-60, 0, 0.2f);
        Swipe(0, 60, 0.2f);
        Swipe(200, 0, 0.6f);
        Swipe(40, 0, 0.1f);
        Assert.Equal("RDLU", swiper.swiped);
        Play.Run(2);
        Assert.Equal(new Vector3(1, 0, 0), swiper.transform.position);
    }

    [Fact]
    public void NextButtonPulsesClearsAndLoadsTheNextLevelAndCheckWinShowsIt() {
        GameObject par = Play.Make("Particles", 0, 0), extra = Play.Make("Extra", 0, 0);
        par.tag = "par";
        nextScene next = Play.Make("Next", 4, -4, true).AddComponent<nextScene>();
        next.autoPlay = false;
        next.useLoad = true;
        next.nameLever = "Level2";
        next.DelayTime = 0.5f;
        next.thing2Destroy = new[] { extra };
        next.gameObject.SetActive(false);
        checkWin win = Play.Make("Win", 0, 0).AddComponent<checkWin>();
        GameObject star = Play.Make("Star", 0, 0, false, win.transform);
        win.effectWin = Host.Prefab("Effect");
        win.NextBtn = next.gameObject;

        // The button stays hidden while checkWin's star child exists. Destroying the star shows it
        // and makes three Effect clones.
        Play.Run(0.1f);
        Assert.False(next.gameObject.activeSelf);
        Object.Destroy(star);
        Play.Run(0.1f);
        Assert.True(next.gameObject.activeSelf);
        Assert.Equal(3, Play.Count("Effect(Clone)"));

        next.soundOnClick = new AudioClip();
        // The tap plays one clip and the button pulses, but with DelayTime 0.5 nothing is loaded
        // by 0.7 s. By 1.7 s the par-tagged object, the listed extra and the button are gone, and
        // Level2 is recorded.
        Play.Tap(next.transform.position);
        Assert.Equal(1, Play.Count("One shot audio"));
        Play.Run(0.7f);
        Assert.NotEqual(Vector3.one, next.transform.localScale);
        Assert.Equal("", Application.loadedLevelName);
        Play.Run(1);
        Assert.True(par == null && extra == null && next == null);
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Fact]
    public void NextButtonOnAutoPlayLoadsItsLevelAtStart() {
        nextScene next = Play.Make("Next", 0, 0).AddComponent<nextScene>();
        // With autoPlay not set here, the button loads Menu between 0.9 and 1.1 s after start.
        next.nameLever = "Menu";
        next.thing2Destroy = new GameObject[0];
        Play.Run(0.9f);
        Assert.Equal("", Application.loadedLevelName);
        Play.Run(0.2f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
