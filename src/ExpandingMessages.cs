/*
 * Enlarges a UI text at its parent's origin while fading it out, and destroys it after lifeTime
 * seconds. Start caches the components before the first Update uses them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ExpandingMessages : MonoBehaviour {
	public float speed = 100;
	public float lifeTime = 2;
    public Color color;
	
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
		myRectTransform.localScale = new Vector3(
			myRectTransform.localScale.x + Time.deltaTime * speed,
			myRectTransform.localScale.y + Time.deltaTime * speed,
			myRectTransform.localScale.z + Time.deltaTime * speed);
        // Alpha falls 0.5 per second, so it reaches zero at 2 seconds, the default lifeTime.
        alpha -= Time.deltaTime*0.5f;
        myText.color = new Color(color.r,color.g,color.b,alpha);
	}
}
