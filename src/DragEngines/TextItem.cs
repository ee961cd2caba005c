/*
 * Wraps one TextMesh as a draggable item, keeping an id and a joined flag alongside it, and
 * switches the TBDragToMove component found on the same GameObject on or off through DragEnabled.
 */
using UnityEngine;

namespace DragEngines
{
    public class TextItem
    {
        public Vector3 InitPositionsText;

        private static readonly float INCREMENT_OVER = 0.09f;

        /// <summary>
        /// Looked up once in the constructor; it stays null when the TextMesh has no TBDragToMove,
        /// and DragEnabled then only records the flag.
        /// </summary>
        private TBDragToMove mDragToMove;
        private TextMesh mTextMesh;

        private bool mDragEnabled;
        private bool joined;

        private int mId;
         
        public TextItem(TextMesh textMesh, int id = 0)
        {
            this.mTextMesh = textMesh;
            this.mId = id;

            this.mDragToMove = textMesh.GetComponent<TBDragToMove>();

            // Set through the property so the drag component starts disabled along with the flag.
            this.DragEnabled = false;

            this.joined = false;
        }

        public int Id
        {
            get
            {
                return this.mId;
            }
        }

        public TextMesh TextMesh
        {
            get
            {
                return this.mTextMesh;
            }
        }

        public bool Joined
        {
            get
            {
                return joined;
            }
            set
            {
                joined = value;
            }
        }

        public bool DragEnabled
        {
            get
            {
                return this.mDragEnabled;
            }
            set
            {
                this.mDragEnabled = value;
                if (this.mDragToMove != null)
                {
                    this.mDragToMove.enabled = value;
                }
            }
        }

        /// <summary>
        /// Lowers the text's z by INCREMENT_OVER while keeping x and y, e.g. z 0 becomes -0.09.
        /// </summary>
        private void StartDragText()
        {
            GameObject gameObject = this.mTextMesh.gameObject;

            gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - INCREMENT_OVER);
        }
    }
}
