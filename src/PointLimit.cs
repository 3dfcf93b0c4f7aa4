/*
 * Moves an edge object downward as players colour points. The first point entering this trigger
 * starts a 10-second check. If that point is still above this object afterwards, counting begins.
 * Every 10 s the points coloured since the last tick set how far the edge drops, and the count
 * resets.
 */
using System.Collections;
using UnityEngine;

public class PointLimit : MonoBehaviour {
    [SerializeField]
    private Transform edge;

    /// <summary>
    /// Set once counting starts, so later trigger entries and pending checks don't start it a
    /// second time.
    /// </summary>
    private bool isStarted;
    private WaitForSeconds delay = new WaitForSeconds(10f);
    private WaitForFixedUpdate waitFixed = new WaitForFixedUpdate();

    public static PointLimit Instance {
        get;
        private set;
    }
    public bool IsStartCheck {
        get;
        set;
    }
    public int PointCount {
        get;
        set;
    }

    private void Awake() {
        Instance = this;
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if(!isStarted) {
            if(collision.CompareTag("Point")) {
                StartCoroutine(CheckMadaOver(collision.transform));
            }
        }
    }

    /// <summary>
    /// Sets IsStartCheck so Point.ColorPoint begins adding to PointCount.
    /// </summary>
    private IEnumerator CheckPoints() {
        IsStartCheck = true;

        while(true) {
            yield return delay;

            // Each counted point is worth 1.8 units. For example, 5 points give a drop of 9 spread
            // over the next 500 fixed steps.
            StartCoroutine(Drop(PointCount * 45f / 25f));
            PointCount = 0;
        }
    }

    /// <summary>
    /// Several of these can be pending at once; the isStarted check lets only the first successful
    /// one begin counting.
    /// </summary>
    private IEnumerator CheckMadaOver(Transform point) {
        yield return delay;

        if(!isStarted) {
            if(point.position.y > transform.position.y) {
                isStarted = true;
                StartCoroutine(CheckPoints());
            }
        }
    }

    /// <summary>
    /// Moves dropSpeed / 500 per physics step, so the whole distance takes 500 fixed updates.
    /// </summary>
    private IEnumerator Drop(float dropSpeed) {
        for(int i = 0; i < 500; i++) {
            edge.Translate(Vector2.down * (dropSpeed / 500f));

            // Past y = -45 the edge jumps back to (0, -6).
            if(edge.position.y < -45f) {
                edge.position = new Vector2(0f, -6f);
            }

            yield return waitFixed;
        }
    }
}
