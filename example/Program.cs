// The example: the host's part for the catch game. It builds the scene, runs frames, taps each item
// that comes up and prints the score as it rises; then it taps a bomb and the level loads again.
using UnityEngine;

static class Program {
    const float Step = 0.02f;

    static void Main() {
        Host.Reset();
        Application.loadedLevelName = "MiniGame";
        new GameObject("Main Camera").AddComponent<Camera>();

        GameObject item = Host.Prefab("Item");
        item.AddComponent<SpriteRenderer>();
        item.AddComponent<Collider2D>();
        item.AddComponent<Rigidbody2D>();
        item.AddComponent<AddRandomForce>();

        GameObject target = new GameObject("Basket");
        target.transform.position = new Vector3(3, 3, 0);
        GameObject next = new GameObject("Next");
        next.SetActive(false);

        MiniGameManager game = new GameObject("MiniGameManager").AddComponent<MiniGameManager>();
        game.objectTemp = item;
        game.sampleSprite = new Sprite[] { new Sprite() };
        game.Booms = new Sprite[] { new Sprite() };
        game.scoreLabel = new GameObject("Score").AddComponent<UILabel>();
        game.target = target.transform;
        game.ExplosionEffect = Host.Prefab("Explosion");
        game.WinEffect = Host.Prefab("Win");
        game.nextBtn = next;

        string shown = null;
        while (MiniGameManager.score < 100) {
            Host.Frame(Step);
            AddRandomForce newest = Newest();
            // A player taps what has just come up, and leaves the bombs alone.
            if (newest != null && !newest.isBoom && newest.rigidbody2D != null) {
                Tap(newest.transform.position);
            }
            if (game.scoreLabel.text != shown) {
                shown = game.scoreLabel.text;
                System.Console.WriteLine("score: " + shown);
            }
        }

        while (Newest() == null || !Newest().isBoom) {
            Host.Frame(Step);
        }
        Tap(Newest().transform.position);
        System.Console.WriteLine("bomb tapped; playable: " + MiniGameManager.isPlayable);
        for (int i = 0; i < 2 / Step + 1; i++) {
            Host.Frame(Step);
        }
        if (GameObject.Find("MiniGameManager") == null) {
            System.Console.WriteLine("level loaded again: " + Application.loadedLevelName);
        }
    }

    static AddRandomForce Newest() {
        Object[] all = Object.FindObjectsOfType(typeof(AddRandomForce));
        return all.Length == 0 ? null : (AddRandomForce) all[all.Length - 1];
    }

    static void Tap(Vector3 world) {
        Input.mousePosition = world * 100;
        Host.Frame(Step);
        Input.mouseHeld = true;
        Host.Frame(Step);
        Input.mouseHeld = false;
        Host.Frame(Step);
    }
}
