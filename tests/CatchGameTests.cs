/*
 * Tests the catch mini-game. The constructor builds a fresh scene with a physics-driven item
 * prefab and a MiniGameManager wired to a label, basket, effects and next button. Each test plays
 * time, taps items and sets the static score directly to cross thresholds.
 */
using UnityEngine;
using Xunit;

public class CatchGameTests {
    MiniGameManager game;

    public CatchGameTests() {
        Play.NewScene();
        Application.loadedLevelName = "Catch";
        GameObject item = Host.Prefab("Item");
        item.AddComponent<SpriteRenderer>();
        item.AddComponent<Collider2D>();
        item.AddComponent<Rigidbody2D>();
        item.AddComponent<AddRandomForce>();
        game = Play.Make("MiniGameManager", 0, 0).AddComponent<MiniGameManager>();
        game.objectTemp = item;
        game.sampleSprite = new Sprite[] { new Sprite() };
        game.Booms = new Sprite[] { new Sprite() };
        game.scoreLabel = Play.Make("Score", 0, 4).AddComponent<UILabel>();
        game.target = Play.Make("Basket", 3, 3).transform;
        game.ExplosionEffect = Host.Prefab("Explosion");
        game.WinEffect = Host.Prefab("Win");
        game.nextBtn = Play.Make("Next", 4, -4);
    }

    /// <summary>
    /// Spawned items are found through their AddRandomForce component.
    /// </summary>
    static AddRandomForce[] Items() {
        return System.Array.ConvertAll(Object.FindObjectsOfType(typeof(AddRandomForce)), o => (AddRandomForce) o);
    }

    [Fact]
    public void TappedItemScoresOnArrivalAndABombReloadsTheLevel() {
        // A tapped item leaves the label at 0 until it reaches the basket 1.1 s later and scores
        // 10.
        Play.Run(1.1f);
        AddRandomForce item = Items()[0];
        Assert.NotEqual(Vector2.zero, item.rigidbody2D.force);
        Play.Tap(item.transform.position);
        Assert.Equal("0", game.scoreLabel.text);
        Play.Run(1.1f);
        Assert.Equal("10", game.scoreLabel.text);

        // A score of 50 makes the next spawn include a bomb. Tapping it stops play at once, and
        // the manager survives 1.9 s but is gone by 2.1 s, with Catch as the level name.
        MiniGameManager.score = 50;
        Play.Run(1);
        AddRandomForce bomb = System.Array.Find(Items(), i => i.isBoom);
        Play.Tap(bomb.transform.position);
        Assert.False(MiniGameManager.isPlayable);
        Play.Run(1.9f);
        Assert.True(GameObject.Find("MiniGameManager") != null);
        Play.Run(0.2f);
        Assert.True(GameObject.Find("MiniGameManager") == null);
        Assert.Equal("Catch", Application.loadedLevelName);
    }

    [Fact]
    public void BombsComeOneMorePerFiftyPointsAtMostFiveUnderTheManager() {
        game.targetScore = 1000;
        Play.Run(1.1f);
        Assert.Equal(0, game.transform.childCount);
        // At 130 the manager is expected to hold two bombs, one per 50 points rounded down. At 300
        // that would be six, but the count stops at five.
        MiniGameManager.score = 130;
        Play.Run(2);
        Assert.Equal(2, game.transform.childCount);
        Object.Destroy(game.transform.GetChild(0).gameObject);
        Object.Destroy(game.transform.GetChild(1).gameObject);
        MiniGameManager.score = 300;
        Play.Run(2);
        Assert.Equal(5, game.transform.childCount);
    }

    [Fact]
    public void ScoreAboveTheTargetIsClampedAndWinsWithoutReloadAndFallenItemsGo() {
        Play.Run(1.1f);
        AddRandomForce item = Items()[0];
        item.transform.position = new Vector3(0, -5.1f, 0);
        // A score of 210 passes the 200 target, so the label shows the clamped 200, play stops and
        // the win effect sits on the next button. The item at y -5.1 is gone within the same 0.1
        // s.
        MiniGameManager.score = 210;
        Play.Run(0.1f);
        Assert.True(item == null);
        Assert.Equal("200", game.scoreLabel.text);
        Assert.False(MiniGameManager.isPlayable);
        Assert.Equal(game.nextBtn.transform.position, GameObject.Find("Win(Clone)").transform.position);
        // A win does not reload: the items are gone but the manager remains.
        Play.Run(3);
        Assert.Empty(Items());
        Assert.True(game != null);
    }
}
