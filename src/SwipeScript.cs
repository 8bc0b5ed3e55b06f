/*
 * Base class for swipe gestures. Subclasses override the four virtual handlers and may set
 * NewPotision, which Update eases toward every frame. A touch's Began records its start time and
 * position. On Ended it counts as a swipe only if it was quicker than maxSwipeTime and longer than
 * minSwipeDist in pixels, and the larger axis of the movement picks the handler.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour {
    float fingerStartTime;
    Vector2 fingerStartPos = Vector2.zero;
    /// <summary>
    /// In screen pixels; swipes of 50 or less are ignored.
    /// </summary>
    float minSwipeDist = 50f;
    float maxSwipeTime = 0.5f;
    protected Vector3 NewPotision;
    bool isSwipe;
    // Use this for initialization
    void Start() {
        NewPotision = transform.position;
    }

    // Update is called once per frame
    void Update() {
        // Each frame covers 10 * deltaTime of the remaining distance, e.g. about a sixth at 60
        // fps, so the object slows as it nears the target.
        transform.position = Vector3.Lerp(transform.position, NewPotision, 10 * Time.deltaTime);
        if (Input.touchCount > 0) {
            // All touches share one start time and position, so a later Began overwrites an
            // earlier finger's start.
            foreach (Touch touch in Input.touches) {
                switch (touch.phase) {
                    case TouchPhase.Began:
                        isSwipe = true;
                        fingerStartTime = Time.time;
                        fingerStartPos = touch.position;
                        break;
                    case TouchPhase.Canceled:
                        isSwipe = false;
                        break;
                    case TouchPhase.Ended:
                        float gestureTime = Time.time - fingerStartTime;
                        float gestureDist = (touch.position - fingerStartPos).magnitude;

                        // Example: 120 px right in 0.3 s passes; 40 px, or a 0.6 s gesture, does
                        // not.
                        if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist) {
                            Vector2 direction = touch.position - fingerStartPos;
                            Vector2 swipeType = Vector2.zero;

                            // When |x| equals |y|, the swipe is treated as vertical.
                            if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y)) {
                                // the swipe is horizontal:
                                swipeType = Vector2.right * Mathf.Sign(direction.x);
                            }
                            else {
                                // the swipe is vertical:
                                swipeType = Vector2.up * Mathf.Sign(direction.y);
                            }

                            // swipeType is a unit axis vector, so only one of the four handlers
                            // runs per swipe.
                            if (swipeType.x != 0.0f) {
                                if (swipeType.x > 0.0f) {
                                    OnSwipeRight();
                                }
                                else {
                                    OnSwipeLeft();
                                }
                            }

                            if (swipeType.y != 0.0f) {
                                if (swipeType.y > 0.0f) {
                                    OnSwipeUp();
                                }
                                else {
                                    OnSwipeDown();
                                }
                            }
                        }
                        break;
                }
            }
        }
    }

    public virtual void OnSwipeRight() {
        
    }

    public virtual void OnSwipeLeft() {
        
    }

    public virtual void OnSwipeUp() {

    }

    public virtual void OnSwipeDown() {

    }
}
