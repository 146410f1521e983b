/*
 * Moves the object sideways in FixedUpdate. Start fixes controlsType to "android", so the touch
 * path runs: a horizontal drag of the first touch over 0.5 pixels moves the object right by speed
 * × 0.2 × drag × deltaTime.
 */
using UnityEngine;

namespace LHToolkit.Misc
{
    public class LHPlayer : MonoBehaviour {
        public float speed = 10.0F;
        private string  controlsType = string.Empty;
		// Use this for initialization
		public void Start ()
        {
            controlsType = "android";
            print(controlsType);
		}
		
        public void  FixedUpdate() {
            
            if (controlsType == "android" || controlsType == "iphone") {
                if (Input.touchCount > 0) {
                    if (Mathf.Abs (Input.GetTouch (0).deltaPosition.x) > 0.5f) {
                        transform.Translate(Vector3.right * speed * 0.2F * Input.GetTouch(0).deltaPosition.x  * Time.deltaTime);
                    }
                }
            } else {
                // This branch moves against the Horizontal axis.
                transform.Translate(-Vector3.right * speed * Input.GetAxis("Horizontal") * Time.deltaTime);
            }
        }
    }
}
