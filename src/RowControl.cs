/*
 * Holds a row's two landings and wires the hop links between rows. RowMaker calls enablePad, then
 * setSelected, then connectNextRow on the previous row with the new one. setSelected moves
 * nextAnchor over the chosen landing, so the following row is spawned above it.
 */
using UnityEngine;

namespace Game {
    public class RowControl : MonoBehaviour {

        public LandingControl leftLanding;  // left landing on the row (not necessarily a pad)
        public LandingControl rightLanding; // right landing on the row (not necessarily a pad)
        public Transform nextAnchor;        // where is the next anchor

        public RowControl nextRow;

        public Direction selectedPad;   // which pad on this row is selected?

        public void enablePad(Direction dir) {
            switch(dir) {
                case Direction.LEFT:
                    leftLanding.enablePad();
                    break;

                case Direction.RIGHT:
                    rightLanding.enablePad();
                    break;

                case Direction.NONE:
                    leftLanding.enablePad();
                    rightLanding.enablePad();
                    break;
            }
        }

        public void setSelected(Direction dir) {
            selectedPad = dir;
            if (dir == Direction.NONE) {
                throw new UnityException("Direction cannot be NONE");
            }
            
            float anchorX = (dir == Direction.LEFT) ? leftLanding.transform.position.x : rightLanding.transform.position.x;
            // Only the x of nextAnchor changes; its y and z stay as placed in the row.
            nextAnchor.position = new Vector3(anchorX, nextAnchor.position.y, nextAnchor.position.z);
        }

        public void connectNextRow(RowControl nextRow) {
            // For example, with LEFT selected and both next landings as pads, the left landing
            // links left to next-left and right to next-right, and the right landing's left link
            // also reaches next-right.
            if (selectedPad == Direction.LEFT) {
                // Links are set only toward next-row pads; when that landing is water, the
                // existing link is left unchanged.
                if (nextRow.leftLanding.isPad) {
                    leftLanding.leftLanding = nextRow.leftLanding;
                }
                if (nextRow.rightLanding.isPad) {
                    leftLanding.rightLanding = nextRow.rightLanding;
                    rightLanding.leftLanding = nextRow.rightLanding;
                }

            } else if (selectedPad == Direction.RIGHT) {
                if (nextRow.leftLanding.isPad) {
                    rightLanding.leftLanding = nextRow.leftLanding;
                    leftLanding.rightLanding = nextRow.leftLanding;
                }
                if (nextRow.rightLanding.isPad) {
                    rightLanding.rightLanding = nextRow.rightLanding;
                }
            }

            this.nextRow = nextRow;
        }
    }
}
