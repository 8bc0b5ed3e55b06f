/*
 * Plays the bag-packing level end to end and also checks the Drag component on its own. In the
 * first test, slots a, b and c hold the shirt and the two toys as children and are handed to
 * Play1manager. The shirt swaps sprites while it is carried, and each toy is given the box's
 * collider as its target. The second test traces how Drag keeps the grab offset and where it
 * returns an item on release.
 */
using UnityEngine;
using Xunit;

public class PackBagTests {
    [Fact]
    public void ItemsDroppedOnTheirTargetsFillTheBagAndWin() {
        Play.NewScene();
        GameObject a = Play.Make("a", -4, 0), b = Play.Make("b", -4, -2), c = Play.Make("c", -4, -4);
        GameObject bag = Play.Make("Bag", 3, 0, true);
        GameObject box = Play.Make("Box", 3, -3, true);
        Sprite stage1 = new Sprite(), stage2 = new Sprite();

        GameObject shirt = Play.Make("Shirt", -4, 0, true, a.transform);
        shirt.AddComponent<SpriteRenderer>().sprite = stage1;
        shirt.AddComponent<Drag>();
        shirt.AddComponent<ChangeSpriteWhenMove>().stage2 = stage2;
        GameObject[] toys = { Play.Make("Ball", -4, -2, true, b.transform), Play.Make("Car", -4, -4, true, c.transform) };
        foreach (GameObject toy in toys) {
            toy.AddComponent<Drag>();
            toy.AddComponent<DragItemToTarget>().target = box.collider2D;
        }

        Play1manager manager = Play.Make("Manager", 0, 0).AddComponent<Play1manager>();
        manager.a = a; manager.b = b; manager.c = c;
        manager.WinEffect = Host.Prefab("Win");
        manager.myChar = Play.Make("Char", 0, -4);
        manager.charWinPos = Play.Make("CharWin", 1, 2);
        manager.nextBtn = Play.Make("Next", 4, 4);
        manager.nextBtn.SetActive(false);

        Play.Point(-4, 0);
        Play.Press(-4, 0);
        Play.Point(0, 2);
        Assert.Same(stage2, shirt.GetComponent<SpriteRenderer>().sprite);
        // The shirt is released at (0, 2), away from the bag, and is expected back at its start
        // within two frames (0.04 s), showing stage1 again.
        Play.Release();
        Play.Run(0.04f);
        Assert.Equal(new Vector3(-4, 0, 0), shirt.transform.position);
        Assert.Same(stage1, shirt.GetComponent<SpriteRenderer>().sprite);

        // The shirt is dropped on the bag at (3, 0) and both toys on the box at (3, -3). After 2.2
        // s, the placed items are expected to be reparented, the shirt's Drag removed, the next
        // button on and four Win clones alive.
        Play.Drag(new Vector3(-4, 0, 0), new Vector3(3, 0, 0));
        Play.Drag(new Vector3(-4, -2, 0), new Vector3(3, -3, 0));
        Play.Drag(new Vector3(-4, -4, 0), new Vector3(3, -3, 0));
        Play.Run(2.2f);
        Assert.Same(bag.transform, shirt.transform.parent);
        Assert.Same(box.transform, toys[1].transform.parent);
        Assert.True(shirt.GetComponent<Drag>() == null);
        Assert.True(manager.nextBtn.activeSelf);
        Assert.Equal(4, Play.Count("Win(Clone)"));
        // One more second is expected to move the character to charWinPos.
        Play.Run(1);
        Assert.Equal(new Vector3(1, 2, 0), manager.myChar.transform.position);
    }

    [Fact]
    public void DraggedItemKeepsItsGrabOffsetAndGoesHomeUnlessOnGoal() {
        Play.NewScene();
        Drag drag = Play.Make("Item", 0, 0, true).AddComponent<Drag>();
        Play.Point(0.3f, 0.2f);
        Play.Press(0.3f, 0.2f);
        Play.Point(2.3f, 1.2f);
        // The item was grabbed 0.3 right of and 0.2 above its centre and keeps that offset, so
        // pointer (2.3, 1.2) puts it at (2, 1).
        Assert.Equal(new Vector3(2, 1, 0), drag.transform.position);
        Play.Release();
        Assert.Equal(Vector3.zero, drag.transform.position);

        // UpdateStartPos moves the home that a release returns to, and setting onGoal makes the
        // item stay where it is dropped.
        drag.UpdateStartPos(new Vector3(1, 1, 0));
        Play.Drag(Vector3.zero, new Vector3(3, -2, 0));
        Assert.Equal(new Vector3(1, 1, 0), drag.transform.position);
        drag.onGoal = true;
        Play.Drag(new Vector3(1, 1, 0), new Vector3(3, -2, 0));
        Assert.Equal(new Vector3(3, -2, 0), drag.transform.position);
    }
}
