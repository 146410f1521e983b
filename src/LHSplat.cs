using UnityEngine;

public class LHSplat : MonoBehaviour {
	public Vector3 moveSpeed;
	public float fadeSpeed = -1f;
	public float splat = 1.2f;
	
	// Update is called once per frame
	public void Update () {
		// Growth phase: each frame multiplies the scale by splat, then halves splat's excess over
		// 1 (1.2, 1.1, 1.05, 1.025, 1.0125, 1.00625), so it runs five frames and grows the scale
		// by about 1.42 times.
		if(Mathf.Abs(splat) > 1.01f){
			//increase the scale of the object
			transform.localScale *= splat;
			
			//exponentialy decrease the scale
			splat -= (splat-1f) * 0.5f;
		}else{
			//decrease the transparency of the material
            Color myColor = GetComponent<Renderer>().material.color;
			// With the default fadeSpeed of -1 the alpha drops by one per second, so a fully
			// opaque splat is invisible after about a second; the object is never destroyed here.
			myColor.a += fadeSpeed * Time.deltaTime;
            GetComponent<Renderer>().material.color = myColor;
			
			//move the object - most likely downwards/slowing litttle bit
            transform.position += moveSpeed * Time.deltaTime;
		}
	}
}
