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

    static AddRandomForce[] Items() {
        return System.Array.ConvertAll(Object.FindObjectsOfType(typeof(AddRandomForce)), o => (AddRandomForce) o);
    }

    [Fact]
    public void TappedItemScoresOnArrivalAndABombReloadsTheLevel() {
        Play.Run(1.1f);
        AddRandomForce item = Items()[0];
        Assert.NotEqual(Vector2.zero, item.rigidbody2D.force);
        Play.Tap(item.transform.position);
        Assert.Equal("0", game.scoreLabel.text);
        Play.Run(1.1f);
        Assert.Equal("10", game.scoreLabel.text);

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
}
