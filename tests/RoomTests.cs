/*
 * Checks the washing level: a 4 x 4 dust layer is rubbed clean, the tap rinses away the bubbles
 * under a holder, and Play5Checker then turns on the next button with one Win effect. Room builds
 * this scene with a given number of bubbles at x = 0, 1 and so on, with the next button and both
 * menus hidden. EndScene reuses it as the last level with no bubbles and adds the ads objects. The
 * Layer subclass records which CanEraseable callbacks fire.
 */
using UnityEngine;
using Xunit;

public class RoomTests {
    Play5Checker checker;
    VoiNuocPlay5 tap;

    void Room(int bubbles, bool isEnd) {
        Play.NewScene();
        GameObject room = Play.Make("Room", 0, 0, true);
        GameObject dust = Play.Make("Dust", 0, 0, true, room.transform);
        dust.collider2D.size = new Vector2(4, 4);
        dust.AddComponent<SpriteRenderer>();
        ClearDust clear = dust.AddComponent<ClearDust>();
        clear.checker = Play.Make("Soap", -5, 0);
        GameObject holder = Play.Make("Bubbles", 0, 0, true);
        holder.collider2D.size = new Vector2(4, 4);
        for (int i = 0; i < bubbles; i++) {
            GameObject bubble = Play.Make("Bubble", i, 0, true, holder.transform);
            bubble.AddComponent<ParticleSystem>();
            bubble.AddComponent<XaPhongCheckIn>();
        }

        tap = Play.Make("Tap", 5, 3, true).AddComponent<VoiNuocPlay5>();
        tap.nuoc = Play.Make("Water", 5, 2);
        tap.aniH2o = tap.gameObject.AddComponent<Animator>();
        tap.myHint = Play.Make("TapHint", 5, 4);
        tap.cd = clear;

        checker = Play.Make("Checker", 0, 0).AddComponent<Play5Checker>();
        checker.clearnDust = clear;
        checker.checker = holder.transform;
        checker.effectWin = Host.Prefab("Win");
        checker.nextBtn = Play.Make("Next", 4, -4);
        checker.isEnd = isEnd;
        checker.menu1 = Play.Make("Menu1", -3, 3);
        checker.menu2 = Play.Make("Menu2", 3, 3);
        foreach (GameObject hidden in new[] { checker.nextBtn, checker.menu1, checker.menu2 }) {
            hidden.SetActive(false);
        }
    }

    [Fact]
    public void DustRubbedAwayAndBubblesRinsedWin() {
        Room(2, false);
        // A rub of size 4 touches x and y values of -1.4, -0.2, 1.0 and 1.8, sixteen points spread
        // over the dust.
        Play.Rub(Vector3.zero, Vector3.zero, 4);
        Play.Release();
        Assert.True(checker.clearnDust.checkClear());
        Assert.True(tap.myHint.activeSelf);
        Assert.False(checker.nextBtn.activeSelf);

        // The first tap on the tap sets the animator stage to 1, shows the water and hides the
        // hint, and a second tap sets stage 2 and hides the water.
        Play.Tap(tap.transform.position);
        Assert.Equal(1, tap.aniH2o.GetInteger("stage"));
        Assert.True(tap.nuoc.activeSelf);
        Assert.False(tap.myHint.activeSelf);
        // Nine seconds is 450 frames, which is expected to be enough for both bubbles to be rinsed
        // off the holder.
        Play.Run(9);
        Assert.Equal(0, checker.checker.childCount);
        Assert.True(checker.nextBtn.activeSelf);
        Assert.Equal(1, Play.Count("Win(Clone)"));

        Play.Tap(tap.transform.position);
        Assert.Equal(2, tap.aniH2o.GetInteger("stage"));
        Assert.False(tap.nuoc.activeSelf);
    }

    Camera EndScene(string url) {
        // With no bubbles, clearing the dust alone is expected to win.
        Room(0, true);
        GameObject ads = Play.Make("LoadAdsApp", 0, 0);
        ads.AddComponent<TestConnect>().url = url;
        ads.AddComponent<MyAdsManager>();
        Camera landscape = Play.Make("CamLanscape", 0, 0).AddComponent<Camera>();
        landscape.gameObject.AddComponent<FullScreen>();
        Play.Run(0.1f);
        // Before any win, the banner shows and the landscape camera's viewport starts at y = 0.1.
        Assert.True(MyAdsManager.bannerView.shown);
        Assert.Equal(0.1f, landscape.rect.y);
        Play.Rub(Vector3.zero, Vector3.zero, 4);
        Play.Release();
        Assert.True(checker.nextBtn.activeSelf);
        return landscape;
    }

    [Fact]
    public void LastLevelWinShowsThePromotionInsteadOfTheBannerOnlyWhenConnected() {
        // A readable list hides the banner, drops the camera back to y = 0 and shows both menus,
        // while a missing list keeps the banner and leaves the menus hidden.
        Camera landscape = EndScene(Play.Url("stubs/promotion/apps.xml"));
        Assert.False(MyAdsManager.bannerView.shown);
        Assert.False(landscape.GetComponent<FullScreen>().EnableBanner);
        Assert.Equal(0f, landscape.rect.y);
        Assert.True(checker.menu1.activeSelf && checker.menu2.activeSelf);

        landscape = EndScene(Play.Url("stubs/promotion/missing.xml"));
        Assert.True(MyAdsManager.bannerView.shown);
        Assert.Equal(0.1f, landscape.rect.y);
        Assert.False(checker.menu1.activeSelf || checker.menu2.activeSelf);
    }

    class Layer : CanEraseable {
        /// <summary>
        /// Check_bool returns allow, and each callback appends its letter, so calls records both
        /// order and repeats.
        /// </summary>
        public bool allow;
        public string calls = "";
        public override bool Check_bool() { return allow; }
        public override void Before_Drawn() { calls += "B"; }
        public override void Finish_Fill() { calls += "F"; }
        public override void Finish_Clear() { calls += "C"; }
    }

    [Fact]
    public void LayerClearsOnlyWhereRubbedWhileAllowedAndFinishesOnce() {
        Play.NewScene();
        Layer layer = Play.Make("Layer", 0, 0, true).AddComponent<Layer>();
        layer.collider2D.size = new Vector2(4, 4);
        SpriteRenderer sr = layer.gameObject.AddComponent<SpriteRenderer>();
        Play.Rub(Vector3.zero, Vector3.zero, 4);
        layer.setCanClear(true);
        Play.Rub(Vector3.zero, Vector3.zero, 4);
        // With allow still false, the two rubs leave only B and F recorded and the sprite fully
        // opaque.
        Assert.Equal("BF", layer.calls);
        Assert.Equal(1f, sr.color.a);

        layer.allow = true;
        // Centred at x = 3 with size 2, the rub touches x from 2.3 to 3.9, all right of the
        // layer's edge at x = 2, so nothing clears.
        Play.Rub(new Vector3(3, 0, 0), new Vector3(3, 0, 0), 2);
        Play.Release();
        Assert.Equal(1f, sr.color.a);
        // Centred at x = -1, the points run from -1.7 to -0.1, inside the layer, so only part of
        // it clears.
        Play.Rub(new Vector3(-1, 0, 0), new Vector3(-1, 0, 0), 2);
        Assert.InRange(sr.color.a, 0.3f, 0.9f);
        Assert.False(layer.checkClear());
        Play.Rub(Vector3.zero, Vector3.zero, 4);
        Play.Rub(Vector3.zero, Vector3.zero, 4);
        Assert.True(layer.checkClear());
        // Clearing is reported once as C, and B and F are not repeated.
        Assert.Equal("BFC", layer.calls);
    }
}
