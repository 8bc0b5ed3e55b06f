/*
 * Drives a SwipeMenu row of three DragOnMenu2 buttons through the Play helpers and checks
 * scrolling, spring-back, pressing and the dragging of each button's thing. xUnit makes a new
 * instance for every test, so the constructor builds a fresh scene each time. The buttons sit at x
 * = -2, 0 and 2 as children of the row, so they move with it. AssertPressed is the shared check:
 * the pressed button is scaled to 1.2 and carries the effect object at its position.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
    SwipeMenu menu;
    DragOnMenu2[] buttons = new DragOnMenu2[3];
    GameObject effect;

    public MenuTests() {
        Play.NewScene();
        GameObject row = Play.Make("Menu", 0, 0, true);
        row.collider2D.size = new Vector2(10, 2);
        for (int i = 0; i < 3; i++) {
            GameObject button = Play.Make("Button" + i, 2 * i - 2, 0, true, row.transform);
            buttons[i] = button.AddComponent<DragOnMenu2>();
            buttons[i].thing = Play.Make("Thing" + i, 2 * i - 2, 0, true);
            // Things start with their colliders off, and the tests expect them switched on while a
            // thing is in use and off again once it settles.
            buttons[i].thing.collider2D.enabled = false;
        }
        menu = row.AddComponent<SwipeMenu>();
        menu.Ngang = true;
        menu.L = -3;
        menu.R = 3;
        menu.ButtonEffect = effect = Play.Make("ButtonEffect", 0, 5);
        menu.onButtonCickSound = new AudioClip();
    }

    void AssertPressed(int pressed) {
        for (int i = 0; i < 3; i++) {
            Assert.Equal(i == pressed ? 1.2f : 1f, buttons[i].transform.localScale.x);
        }
        Assert.Same(buttons[pressed].transform, effect.transform.parent);
        Assert.Equal(buttons[pressed].transform.position, effect.transform.position);
    }

    [Fact]
    public void MenuScrollsAlongItsAxisSpringsBackAndTapsPressTheButton() {
        // The 0.1 of vertical drift is dropped, so only x follows the drag, and button 1, under
        // the start of the drag, is not pressed.
        Play.Drag(new Vector3(0, 0, 0), new Vector3(5, 0.1f, 0));
        Assert.Equal(new Vector3(5, 0, 0), menu.transform.position);
        Assert.Equal(1f, buttons[1].transform.localScale.x);
        // 1.1 s is 55 frames of 0.02 s, after which the row is expected to rest at x = 3, which
        // puts button 0 at x = 1.
        Play.Run(1.1f);
        Assert.Equal(new Vector3(3, 0, 0), menu.transform.position);

        Play.Tap(buttons[0].transform.position);
        AssertPressed(0);
        Assert.Equal(1, Play.Count("One shot audio"));
        Assert.True(buttons[0].thing.collider2D.enabled);
    }

    [Fact]
    public void ThingDraggedOutOfTheMenuGlidesBackAndStopsNearIt() {
        Vector3 home = buttons[2].thing.transform.position;
        Play.Point(2, 0);
        Play.Press(2, 0);
        // Holding for 0.4 s (20 frames) on the button selects it, and only then does moving the
        // pointer carry its thing.
        Play.Run(0.4f);
        Assert.True(buttons[2].isSelect());
        Play.Point(2, -5);
        Assert.Equal(new Vector3(2, -5, 0), buttons[2].thing.transform.position);
        Assert.True(buttons[2].checkThingInAction());

        Play.Release();
        Assert.True(buttons[2].thing.collider2D.enabled);
        // With destroyWhenEndMove off, the thing glides back for 0.6 s but is expected to stop 1
        // to 2 units short of its button, with its collider off again.
        Play.Run(0.6f);
        Assert.False(buttons[2].thing.collider2D.enabled);
        float distance = Vector3.Distance(buttons[2].thing.transform.position, buttons[2].transform.position);
        Assert.True(distance < 2 && distance > 1);

        buttons[2].destroyWhenEndMove = true;
        Play.Drag(new Vector3(2, 0, 0), new Vector3(2, -5, 0), 20);
        Play.Run(0.6f);
        Assert.Equal(home, buttons[2].thing.transform.position);

        Play.Drag(new Vector3(2, 0, 0), new Vector3(2, -5, 0), 20);
        // SelfD called right after a drag puts the thing home at once and ends its action.
        buttons[2].SelfD();
        Assert.Equal(home, buttons[2].thing.transform.position);
        Assert.False(buttons[2].checkThingInAction());
    }

    [Fact]
    public void HoldAndDragAcrossTheAxisPressButDragAlongDoesNot() {
        Play.Point(0, 0);
        Play.Press(0, 0);
        // Button 1 is at x = 0, so a 0.3 s hold there presses it without any movement.
        Play.Run(0.3f);
        AssertPressed(1);
        Play.Release();
        // A one-step move of 0.3 across the axis on button 2 counts as a press, while the next
        // move of 0.5 along the axis with 0.1 across only scrolls the row by 0.5.
        Play.Drag(new Vector3(2, 0, 0), new Vector3(2, 0.3f, 0), 1);
        AssertPressed(2);
        Play.Drag(new Vector3(-2, 0, 0), new Vector3(-1.5f, 0.1f, 0), 1);
        AssertPressed(2);
        Assert.Equal(new Vector3(0.5f, 0, 0), menu.transform.position);

        // A hold let go too soon counts nothing towards the next touch.
        Play.Press(0.5f, 0);
        Play.Run(0.2f);
        Play.Release();
        // After the scroll, button 1 sits at x = 0.5, and the 0.2 s and 0.1 s holds would add up
        // to 0.3 s, yet button 2 stays the pressed one.
        Play.Press(0.5f, 0);
        Play.Run(0.1f);
        AssertPressed(2);
    }
}
