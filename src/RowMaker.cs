using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game {

    /// <summary>
    /// Keeps a chain of rows around the hopper: it spawns rows above the camera and destroys rows
    /// that fall far below.
    /// </summary>
    public class RowMaker : MonoBehaviour {

        public GameControl game;        // apply to all RowMaker

        public GameObject rowPrefab;    // a prefab GameObject with a RowControl MonoBehaviour element
        public GameObject startRow;

        private float genRadius;        // generation radius (center around camera hopper)
        private float removeRadius;     // remove radius (center around camera hopper)

        private LinkedList<GameObject> activeRows = new LinkedList<GameObject>();

        private int rowCount;           // track number of rows that has been created
        public int fullRowInterval = 10;    // parameter to control how often we want a full row

        public float zigProbability = 0.7f; // probability to reuse the same direction
        private int colOffsetTop = +1;      // potential attempt to track and clip unused columns? disabled.
        public int columnBounds = 4;        // how many pads can hopper be from screen at a time? (+/- n)

        private void Start() {
            // Worked example: with orthographicSize 5 and aspect 0.5, genRadius = 5·√1.5 + 0.5 ≈
            // 6.62, and removeRadius is then 8.62.
            genRadius = Camera.main.orthographicSize * Mathf.Sqrt(1 + Camera.main.aspect) + 0.5f;
            // Keeping the removal radius 2 larger than the generation radius stops a row from
            // being destroyed right after it is made.
            removeRadius = genRadius + 2;

            // rather than Instantiate (which is less efficient), we preload the first row with the startRow prefab.
            activeRows.AddLast(startRow);

            // create some rows to begin with
            for (int i = 0; i < 10; ++i) {
                generateRows(true);
            }

        }

        private void Update() {
            // At most one row is added and one removed per frame, so fast movement is handled over
            // several frames.
            generateRows();
            removeRows();
        }

        private void generateRows(bool force = false) {

            // only generate rows (i.e. create new ones) if we reached the right radius
            // check by comparing the last active row (top of linked list) and see if our current camera position + genRadius is above it
            float currentTopBound = Camera.main.transform.position.y + genRadius;
            GameObject lastRowObj = activeRows.Last.Value;
            RowControl lastRow = lastRowObj.GetComponent<RowControl>();
            Transform lastAnchor = lastRow.nextAnchor;

            if (lastAnchor.position.y < currentTopBound || force) {
                lastRowObj = makeRow(lastRow);
                activeRows.AddLast(lastRowObj);
            }
        }

        private void removeRows() {

            if (activeRows.Count > 0) {
                // only remove bottom row if we passed the removeRadius
                // check by comparing the first row (bottom of linked list) and see if half of the look above our current y position - removeRadius is greater.
                // note that removeRadius is larger than genRadius
                float firstBottomBound = transform.position.y - removeRadius;
                GameObject firstRowObj = activeRows.First.Value;
                RowControl firstRow = firstRowObj.GetComponent<RowControl>();
                Transform firstAnchor = firstRow.nextAnchor;

                if (firstAnchor.position.y < firstBottomBound) {
                    activeRows.RemoveFirst();
                    Destroy(firstRowObj);
                }
            }
        }

        private GameObject makeRow(RowControl lastRc) {
            GameObject nextRowObj = Instantiate(rowPrefab, lastRc.nextAnchor.position, Quaternion.identity);

            Direction enabledDirection = Direction.NONE;
            Direction selectedDirection = Direction.NONE;
            // rowCount counts rows made here, so the first two generated rows are forced LEFT and
            // then RIGHT.
            if (rowCount < 2) {
                // first is left-only, second is right-only
                enabledDirection = selectedDirection = (rowCount == 0) ? Direction.LEFT : Direction.RIGHT;
            } else {
                // With zigProbability 0.7 plus a fair zag, the direction flips about 0.7 + 0.3·0.5
                // = 85% of the time.
                Direction zig = (lastRc.selectedPad == Direction.LEFT) ? Direction.RIGHT : Direction.LEFT;
                Direction zag = (UnityEngine.Random.Range(0f, 1f) < 0.5f) ? Direction.RIGHT : Direction.LEFT;
                Direction newDirection = (UnityEngine.Random.Range(0f, 1f) < this.zigProbability) ? zig : zag;

                enabledDirection = selectedDirection = newDirection;

                // every X rows, we have a full width row with 50% probability
                if (rowCount > this.fullRowInterval && rowCount % this.fullRowInterval == 0 && UnityEngine.Random.Range(0f, 1f) < 0.5f ) {
                    enabledDirection = Direction.NONE;
                }
            }

            // update new column offset
            colOffsetTop = (selectedDirection == Direction.LEFT) ? colOffsetTop - 1 : colOffsetTop + 1;

            RowControl nextRc = nextRowObj.GetComponent<RowControl>();
            nextRc.enablePad(enabledDirection);
            nextRc.setSelected(selectedDirection);
            // The new row's pads must already be enabled here, because connectNextRow reads isPad.
            lastRc.connectNextRow(nextRc);

            rowCount++;

            return nextRowObj;
        }
    }
}
