/*
 * A draggable menu strip of child buttons that scrolls horizontally when Ngang is set and
 * vertically when Doc is set. A touch starts only when the pointer ray hits this object; each held
 * frame runs doMouseDrag and the release runs doMouseUp. A short tap, a still hold or a drag
 * across the scroll axis counts as a press. The press enlarges the child under the pointer, moves
 * ButtonEffect onto it and sends it "onMouseDown". On release the strip is eased back inside L..R
 * or D..U.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwipeMenu : MonoBehaviour {
    public bool Ngang;
    public bool Doc;

    private Vector3 touchPositionStart;
    private Vector3 touchPositionUpdate;

    private Vector3 curScreenPoint;
    // Use this for initialization
    private bool onTouch;

    private List<GameObject> buttons;
    private Vector3 offset;

    private GameObject MinButton;
    private GameObject MaxButton;

    /// <summary>
    /// touchTime counts drag frames in the current touch. holdTime counts consecutive frames the
    /// pointer stayed within 5 pixels of where it went down.
    /// </summary>
    private int touchTime;
    private int holdTime;

    /// <summary>
    /// World-space limits for this object's position; they are checked only on release.
    /// </summary>
    public float L;
    public float R;
    public float U;
    public float D;

    public iTween.EaseType easetype;

    public GameObject ButtonEffect;

    public AudioClip onButtonCickSound;

    private Vector3 directDrag;

    private bool takeAction;
    void Awake() {
        buttons = new List<GameObject>();

        float min = 0;
        float max = 0;

        int count = 0;

        // Every direct child becomes a pressable button, in hierarchy order.
        foreach (Transform child in transform) {
            buttons.Add(child.gameObject);
            float X = child.transform.position.x;
            
            if (count == 0) {
                min = X;
                max = X;
            }


            if (X < min) {
                min = X;
                this.MinButton = child.gameObject;
            }

            if (X > max) {
                max = X;
                this.MaxButton = child.gameObject;
            }

            count++;
        }
    }

    void Start() {
        
    }

    void Update() {
        if (Input.GetMouseButtonDown(0)) {
            if (checkTouch(this.gameObject)) {
                onTouch = true;
                doMouseDown();
            }
        }

        if (onTouch) {

            if (Input.GetMouseButton(0)) {
                doMouseDrag();
            }

            if (Input.GetMouseButtonUp(0)) {
                onTouch = false;
                doMouseUp();
            }
        }
    }

    bool checkTouch(GameObject a) {
        Vector3 objectPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // A ray with zero direction acts as a point test that returns every collider under the
        // pointer.
        RaycastHit2D[] hits = Physics2D.RaycastAll(objectPos, Vector2.zero);

        foreach (RaycastHit2D hit in hits) {
            if (hit.collider != null && hit.collider.gameObject.Equals(a)) {
                return true;
            }
        }  
        return false;
    }

    void doMouseDown() {
        touchPositionStart = Input.mousePosition;
        // z is zeroed so that distances to curScreenPoint, which also has z 0, use only screen x
        // and y.
        touchPositionStart.z = 0; 
        offset = this.transform.position - Camera.main.ScreenToWorldPoint(
            new Vector3(Input.mousePosition.x,
                        Input.mousePosition.y, 0));
    }

    void doMouseDrag() {
        if (!this.enabled) {
            return;
        }

        touchTime++;
        curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);


        float dif = Vector3.Distance(curScreenPoint, touchPositionStart);
        directDrag = (curScreenPoint - touchPositionStart);
        Debug.Log("DRAG DIRECT:" + (curScreenPoint - touchPositionStart));


        if (Ngang) {
            // On a horizontal strip, more than 20 pixels of vertical movement counts as a press,
            // not a scroll; e.g. a finger moving 25 px up presses the button under it.
            if (Mathf.Abs(directDrag.y) > 20) {
                takeAction = true;
            }
            
        }

        if (Doc) {
            if (Mathf.Abs(directDrag.x) > 20) {
                takeAction = true;
            }
        }

        if (dif < 5) {
            holdTime++;
        }
        else {
            holdTime = 0;
        }

        // After 16 still frames (about a quarter second at 60 fps) or a cross-axis drag, the press
        // fires and the touch ends at once. doMouseUp then eases the strip into its bounds.
        if (holdTime > 15 || takeAction) {
            doButtonDown();
            onTouch = false;
            doMouseUp();
            holdTime = 0;
        }
        else {
            Vector3 newPos = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

            // Motion on an axis that is not enabled is held at the current value, so the strip
            // slides along one line.
            if (!Ngang) {
                newPos.x = this.transform.position.x;
            }

            if (!Doc) {
                newPos.y = this.transform.position.y;
            }
            this.transform.position = newPos;
        }
    }

    void doMouseUp() {
        if (!this.enabled) {
            return;
        }

        if (takeAction) {
            takeAction = false;
        }
        

        Debug.Log("TOUCH TIME:" + touchTime);
        // A tap needs fewer than 10 drag frames and less than 1 pixel of movement since press.
        if (touchTime < 10 && Vector3.Distance(touchPositionStart, curScreenPoint) < 1) {
            doButtonDown();
        }

        //check position
        if (Ngang) {
            // If the strip was let go past a limit, it eases back to that limit over 1 second with
            // the chosen ease type.
            if (this.transform.position.x < this.L) {
                iTween.MoveTo(this.gameObject, iTween.Hash("easetype", this.easetype, "time", 1,
                                                                         "position", new Vector3(this.L, this.transform.position.y, this.transform.position.z)
                                                                         ));
            }

            if (this.transform.position.x > this.R) {
                iTween.MoveTo(this.gameObject, iTween.Hash("easetype", this.easetype, "time", 1,
                                                                         "position", new Vector3(this.R, this.transform.position.y, this.transform.position.z)
                                                                         ));
            }
        }

        if (Doc) {
            if (this.transform.position.y < this.D) {
                iTween.MoveTo(this.gameObject, iTween.Hash("easetype", this.easetype, "time", 1,
                                                                         "position", new Vector3(this.transform.position.x, this.D, this.transform.position.z)
                                                                         ));
            }

            if (this.transform.position.y > this.U) {
                iTween.MoveTo(this.gameObject, iTween.Hash("easetype", this.easetype, "time", 1,
                                                                         "position", new Vector3(this.transform.position.x, this.U, this.transform.position.z)
                                                   ));
            }
        }
        
        // touchTime and holdTime are reset here, so a press triggered by a hold also clears them
        // through the doMouseUp call, and a hold never carries over to the next touch.
        touchTime = 0;
        holdTime = 0;
    }

    void doButtonDown() {
        foreach (GameObject btn in buttons) {
            if (this.checkTouch(btn)) {
                // Resetting every child first leaves only the pressed button at 1.2 scale.
                this.ResetButton();
                btn.transform.localScale = new Vector3(1.2f, 1.2f, 1.0f);

                if (ButtonEffect != null) {
                    // Reparenting makes the effect follow the pressed button as the strip scrolls.
                    this.ButtonEffect.transform.parent = btn.transform;
                    this.ButtonEffect.transform.position = btn.transform.position;
                    this.ButtonEffect.transform.localScale = Vector3.one;
                }

                Debug.Log("PRESS:" + btn.gameObject.name);

                if (this.onButtonCickSound != null) {
                    AudioSource.PlayClipAtPoint(this.onButtonCickSound, Vector3.zero);
                }
                btn.SendMessage("onMouseDown", SendMessageOptions.DontRequireReceiver);
                // Only the first child under the pointer, in hierarchy order, is pressed.
                break;
            }
        }
    }

    void ResetButton() {
        foreach (Transform child in transform) {
            child.localScale = Vector3.one;
        }
    }
}
