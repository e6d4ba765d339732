namespace UnityEngine.UI.Extensions
{
    [AddComponentMenu("UI/Extensions/VR Cursor")]
    public class VRCursor : MonoBehaviour
    {
        /// <summary>
        /// Scale factors from mouse pixels to world units, e.g. xSens 0.01 turns mouse x 500 into x
        /// 5. The y result is also shifted down by 1, and z keeps its current value.
        /// </summary>
        public float xSens;
        public float ySens;
        /// <summary>
        /// Holds only the last entered collider. While it is null a click goes nowhere.
        /// </summary>
        private Collider currentCollider;

        // Update is called once per frame
        private void Update()
        {
            // Output position of this cursor for VRInputModule
            transform.position = new Vector3(Input.mousePosition.x * xSens, Input.mousePosition.y * ySens - 1.0f, transform.position.z);
            // Published after the move, so the input module reads this frame's position.
            VRInputModule.cursorPosition = transform.position;

            // True only on the frame the left button goes down, so one press submits once.
            if (Input.GetMouseButtonDown(0))
            {
                // If the Cursor is currently over a clickable gameobject that has
                // a Clickable component attached to it, Execute the PointerSubmit() function
                if (currentCollider)
                {
                    VRInputModule.PointerSubmit(currentCollider.gameObject);
                }
            }
        }

        // If this gameobject collides with any PointerEnterLeaveSample and PointerClickSample...
        private void OnTriggerEnter(Collider other)
        {
            // that's their cue to execute their PointerEnter() functions
            VRInputModule.PointerEnter(other.gameObject);

            // Remember the collider so a click can be submitted to it
            currentCollider = other;
        }
        /// <summary>
        /// Clears the reference only when the remembered collider leaves.
        /// </summary>
        private void OnTriggerExit(Collider other)
        {
            // that's their cue to execute their PointerExit() functions
            VRInputModule.PointerExit(other.gameObject);

            // Remove the currentCollider reference because we're no longer
            // hitting the Cursor
            if (currentCollider == other)
                currentCollider = null;
        }
    }
}
