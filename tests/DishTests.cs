/*
 * Tests the dish-washing levels. Dish builds a draggable dish at x -6 whose drag target is the
 * rack, with a Checker child holding the given part, and returns that checker. The first test
 * wires a tap, water, soap, sponge, bottle and hint chain around two dishes and takes each through
 * soaping, rubbing, rinsing and racking in turn. The second test uses ItemPlay3Checker dishes that
 * show water when moved and rack only once emptied.
 */
using UnityEngine;
using Xunit;

public class DishTests {
    GameObject water, soap, rack;

    public DishTests() {
        Play.NewScene();
        // The rack is built in the constructor because Dish needs its collider as every dish's
        // drag target.
        rack = Play.Make("Rack", 4, -3, true);
    }

    GameObject Dish(string name, float y, GameObject checkerPart) {
        GameObject dish = Play.Make(name, -6, y, true);
        dish.collider2D.size = new Vector2(3, 3);
        dish.AddComponent<Drag>();
        dish.AddComponent<DragItemToTarget>().target = rack.collider2D;
        ShowHint hint = dish.AddComponent<ShowHint>();
        hint.getFromDrag = true;
        hint.myHint = Play.Make("DishHint", -6, y);
        // The checker is a child of the dish, so the tests recover the dish as
        // checker.transform.parent.
        GameObject checker = Play.Make("Checker", -6, y, true, dish.transform);
        checker.collider2D.size = new Vector2(2, 2);
        checkerPart.transform.parent = checker.transform;
        checkerPart.transform.localPosition = Vector3.zero;
        return checker;
    }

    [Fact]
    public void DishesAreSoapedRubbedRinsedAndRackedOneByOne() {
        // The soap object starts inactive and is expected to appear only after the bottle sequence
        // has run.
        soap = Play.Make("XaPhong", -5, -4);
        soap.SetActive(false);
        GameObject hint1 = Play.Make("Hint1", -2, -2);
        GameObject tap = Play.Make("Tap", 3, 3, true);
        tap.AddComponent<Animator>();
        water = Play.Make("Water", 3, 1.5f, true);
        water.tag = "Water";
        water.collider2D.size = new Vector2(2, 2);
        VoiNuoc voiNuoc = tap.AddComponent<VoiNuoc>();
        voiNuoc.nuoc = water;
        voiNuoc.aniH2o = tap.GetComponent<Animator>();
        voiNuoc.myHint = Play.Make("Hint2", 3, 4);

        GameObject sponge = Play.Make("Sponge", -4, -3, true);
        sponge.AddComponent<Drag>();
        Player2 player = sponge.AddComponent<Player2>();
        player.checker = soap;
        player.xaphongPrefab = Host.Prefab("Bubble");
        player.xaphongPrefab.AddComponent<Collider2D>().size = new Vector2(0.2f, 0.2f);
        player.xaphongPrefab.AddComponent<ParticleSystem>();
        player.xaphongPrefab.AddComponent<XaPhongCheckIn>();

        GameObject bottle = Play.Make("Bottle", -2, -3, true);
        Play.Make("Dropper", -2, -3, false, bottle.transform);
        bottle.AddComponent<SpriteRenderer>();
        NuocRuaBatAction action = bottle.AddComponent<NuocRuaBatAction>();
        action.clearner = sponge;
        action.step1 = new Sprite();
        action.xaphong = action.xaphongchecker = soap;
        action.waterchecker = water;
        action.Hint1 = hint1;

        HintMutXP hand = Play.Make("HintMutXP", 0, 0).AddComponent<HintMutXP>();
        hand.Hint1 = hint1;
        hand.Hint2 = voiNuoc.myHint;
        hand.mHint = Play.Make("Hand", 0, 4);
        GameObject soapHint = Play.Make("SoapHint", -5, -4);
        soapHint.AddComponent<Animator>();
        soapHint.AddComponent<SpriteRenderer>();
        soapHint.AddComponent<HintClearnWashing>().xaPhong = soap;

        Play2Manager manager = Play.Make("Manager", 0, 0).AddComponent<Play2Manager>();
        manager.spawnPos = Play.Make("Spawn", 0, 0).transform;
        manager.effectWin = Host.Prefab("Win");
        manager.nextBtn = Play.Make("Next", 4, 4);
        manager.nextBtn.SetActive(false);
        GameObject rinse = Play.Make("RinseSpot", 3, 1);
        ItemChecker[] checkers = new ItemChecker[2];
        GameObject[] dishes = new GameObject[2];
        // Each checker gets the dust at child index 0 and an inactive Water at index 1, which the
        // washing loop reads by index. manager.items is reassigned on each pass, so after the loop
        // it lists both dishes.
        for (int i = 0; i < 2; i++) {
            GameObject dust = Play.Make("Dust", 0, 0, true);
            dust.collider2D.size = new Vector2(2, 2);
            dust.AddComponent<SpriteRenderer>();
            dust.AddComponent<ClearDust>().checker = soap;
            GameObject checker = Dish("Dish" + i, 3 + 2 * i, dust);
            checker.tag = "Dust";
            Play.Make("Water", 0, 0, false, checker.transform);
            checkers[i] = checker.AddComponent<ItemChecker>();
            checkers[i].hintSample = Host.Prefab("Hint");
            checkers[i].hintPos = rinse;
            checkers[i].StorePos = rack;
            dishes[i] = checker.transform.parent.gameObject;
            manager.items = new System.Collections.Generic.List<GameObject>(dishes);
        }

        // After 2.1 s the first dish is expected to have moved from (-6, 3) to the spawn point at
        // the origin.
        Play.Run(2.1f);
        Assert.Equal(Vector3.zero, dishes[0].transform.position);
        Play.Tap(tap.transform.position);
        Assert.True(water.activeSelf);
        Assert.True(hint1.activeSelf);
        // Tapping the bottle shows its Dropper child within 1.1 s. About 3.2 s later it turns on
        // the soap, the hand hint and the soap hint's renderer.
        Play.Tap(bottle.transform.position);
        Play.Run(1.1f);
        Assert.True(bottle.transform.GetChild(0).gameObject.activeSelf);
        Play.Run(3.2f);
        Assert.True(soap.activeSelf);
        Assert.True(hand.mHint.activeSelf);
        Assert.True(soapHint.GetComponent<SpriteRenderer>().enabled);

        for (int i = 0; i < 2; i++) {
            Assert.False(checkers[i].transform.GetChild(1).gameObject.activeSelf);
            // Rubbing at the origin is expected to hide the dust, add bubble children beyond the
            // two built ones and create exactly one Hint clone.
            Play.Rub(sponge.transform.position, Vector3.zero, 2);
            Play.Release();
            Assert.False(checkers[i].transform.GetChild(0).gameObject.activeSelf);
            Assert.True(checkers[i].transform.childCount > 2);
            Assert.Equal(1, Play.Count("Hint(Clone)"));

            // The drag starts at (1.4, 0), inside the 3 by 3 dish collider at the origin, and ends
            // near the water. Six seconds later only the two built children remain and the Water
            // child is shown.
            Play.Drag(new Vector3(1.4f, 0, 0), new Vector3(4.4f, 1.5f, 0));
            Play.Run(6);
            Assert.Equal(2, checkers[i].transform.childCount);
            Assert.True(checkers[i].transform.GetChild(1).gameObject.activeSelf);
            Transform hint = GameObject.Find("Hint(Clone)").transform;
            Vector3 before = hint.position;
            Host.Frame(Play.Step);
            // One frame's movement of the Hint clone must head for the rack: the cross product
            // with the vector to the rack is near zero, so they are parallel, and a positive x
            // product means the same direction.
            Vector3 move = hint.position - before, ahead = rack.transform.position - hint.position;
            Assert.True(Mathf.Abs(move.x * ahead.y - move.y * ahead.x) < 1e-3f && move.x * ahead.x > 0);

            // This drag ends by the rack at (4, -3), and 2.1 s later the dish is expected to be
            // parented under it.
            Play.Drag(new Vector3(1.4f, 0, 0), new Vector3(5.4f, -3, 0));
            Play.Run(2.1f);
            Assert.Same(rack.transform, dishes[i].transform.parent);
        }
        // Once both dishes are racked, the next button shows and there are three Win clones.
        Assert.True(manager.nextBtn.activeSelf);
        Assert.Equal(3, Play.Count("Win(Clone)"));
    }

    [Fact]
    public void RinseLevelDishShowsWaterWhenMovedAndRacksOnceItsChildrenAreGone() {
        // Here each checker holds Water at index 0 and Dirt at index 1, and there is no next
        // button.
        Play2Manager manager = Play.Make("Manager", 0, 0).AddComponent<Play2Manager>();
        manager.spawnPos = Play.Make("Spawn", 0, 0).transform;
        manager.effectWin = Host.Prefab("Win");
        manager.items = new System.Collections.Generic.List<GameObject>();
        for (int i = 0; i < 2; i++) {
            GameObject checker = Dish("Dish" + i, 3 + 2 * i, Play.Make("Water", 0, 0));
            Play.Make("Dirt", 0, 0, false, checker.transform);
            checker.AddComponent<ItemPlay3Checker>();
            manager.items.Add(checker.transform.parent.gameObject);
        }
        Transform first = manager.items[0].transform.GetChild(0);

        Host.Frame(Play.Step);
        // The first dish's water is hidden after one frame and shown once the dish has reached the
        // spawn point.
        Assert.False(first.GetChild(0).gameObject.activeSelf);
        Play.Run(2.1f);
        Assert.True(first.GetChild(0).gameObject.activeSelf);
        // While the checker still has children, a drag to the rack leaves the dish at the origin.
        // After both are destroyed, the same drag racks it and brings the second dish forward.
        Play.Drag(new Vector3(1.4f, 0, 0), new Vector3(5.4f, -3, 0));
        Assert.Equal(Vector3.zero, manager.items[0].transform.position);

        Object.Destroy(first.GetChild(0).gameObject);
        Object.Destroy(first.GetChild(1).gameObject);
        Play.Drag(new Vector3(1.4f, 0, 0), new Vector3(5.4f, -3, 0));
        Play.Run(2.1f);
        Assert.Same(rack.transform, manager.items[0].transform.parent);
        Assert.Equal(Vector3.zero, manager.items[1].transform.position);
    }
}
