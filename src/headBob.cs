/*
 * Bobs the attached object's local height on a sine wave while the movement axes are held, scaling
 * the swing by input strength and snapping back to midpoint when input stops.
 */
using UnityEngine;

public class headBob : MonoBehaviour {

	private float timer = 0.0f;
	public float bobbingSpeed = 0.18f;
	public float bobbingAmount = 0.2f;
	public float midpoint = 2.0f;
	
	public void  Update (){
		float waveslice = 0.0f;
		float curMoved = Input.GetAxis("Horizontal");
		float curMovef = Input.GetAxis("Vertical");
		
		if (Mathf.Abs(curMoved) == 0 && Mathf.Abs(curMovef) == 0) {
			// Resetting the timer means the next moving frame starts at sin(0), so it stays at
			// midpoint.
			timer = 0.0f;
		}
		else {
			waveslice = Mathf.Sin(timer);
			// The phase advances by bobbingSpeed once per frame, not once per second, and wraps
			// after one full cycle of 2π.
			timer = timer + bobbingSpeed;
			if (timer > Mathf.PI * 2) {
				timer = timer - (Mathf.PI * 2);
			}
		}
		if (waveslice != 0) {
			float translateChange = waveslice * bobbingAmount;
			float totalAxes = Mathf.Abs(curMoved) + Mathf.Abs(curMovef);
			// Full forward plus full sideways sums to 2 and clamps to 1, so with waveslice 1 the
			// height becomes 2.0 + 0.2 = 2.2.
			totalAxes = Mathf.Clamp (totalAxes, 0.0f, 1.0f);
			translateChange = totalAxes * translateChange;
			float transformY = midpoint + translateChange;
			transform.localPosition = new Vector3(transform.localPosition.x, transformY, transform.localPosition.z);
		} else {
			float transformY = midpoint;
			transform.localPosition = new Vector3(transform.localPosition.x, transformY, transform.localPosition.z);
		}
	}
	public void  Main (){}
}
