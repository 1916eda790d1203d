/*
 * Drifts a white UI text upward from its parent's origin while fading it out, and destroys it
 * after lifeTime seconds. Start caches the components before Update moves the text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FloatingMessages : MonoBehaviour {
	public float speed = 100;
	public float lifeTime = 2;
	
	private RectTransform myRectTransform;
    private Text myText;
	float alpha = 1;
	IEnumerator Start () {
		myRectTransform = GetComponent<RectTransform>();
        myText = GetComponent<Text>();

		myRectTransform.localPosition = Vector3.zero;
		yield return new WaitForSeconds(lifeTime);

		Destroy(gameObject);
	}

	void Update () {
		myRectTransform.localPosition = new Vector3(
			myRectTransform.localPosition.x,
			myRectTransform.localPosition.y + Time.deltaTime * speed,
			myRectTransform.localPosition.z);
        // Alpha falls 1 per second, so the text is invisible at 1 second, half the default
        // lifeTime.
        alpha -= Time.deltaTime;
        myText.color = new Color(1,1,1,alpha);
	}
}
