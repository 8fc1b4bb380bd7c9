/*
 * Pressing M puts target into slot index of this object's Renderer materials; the array is a copy,
 * so it is assigned back.
 */
using UnityEngine;

namespace cakeslice {
    public class MaterialSwitcher : MonoBehaviour {
        public Material target;

        public int index;

        public void Update() {
            if (Input.GetKeyDown(KeyCode.M)) {
                var mats = GetComponent<Renderer>().materials;
                mats[index] = target;
                GetComponent<Renderer>().materials = mats;
            }
        }

    }
}
