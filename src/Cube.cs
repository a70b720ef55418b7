/*
 * Keeps the cube's material and blends its colour over time with coroutines. ChangeColor starts a
 * blend that reads the ColorList entry at currentIndex each frame, then advances currentIndex,
 * wrapping to 0 after the last key. GameOverEffect alternates two fixed colours six times.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Cube : MonoBehaviour
{
	public static Cube Instance;
	public float changeColorDuration=0.5f;
	public GameObject cube;
	private Material material;
	private int currentIndex;

	void Awake ()
	{
		
		if (Instance == null) {
			Instance = this;
		}
		material=cube.GetComponent<MeshRenderer>().material;
	}

	void Start() {
		// Range excludes the maximum, so the first index is 1..Count-1 and key 0 is not chosen
		// here; ColorList's Awake must have run before this.
		currentIndex=Random.Range(1,ColorList.instance.list.Count);
		ChangeColor();
	}
		
	public void ChangeColor()
	{
		StartCoroutine(Instance.ChangingColor());

		if(currentIndex<ColorList.instance.list.Count-1) {
			currentIndex++;
		}else {
			currentIndex=0;
		}
	}


	public IEnumerator ChangingColor() {
		var t = 0f;
		while (t < 1f) {
			// t reaches 1 after changeColorDuration seconds; lerping from the current colour eases
			// out, and the last step, with t at or above 1, lands exactly on the target.
			t += Time.deltaTime / changeColorDuration;
			material.color =Color.Lerp(material.color, Colors.RGBA((int)ColorList.instance.list[currentIndex][0],(int)ColorList.instance.list[currentIndex][1],
			                            (int)ColorList.instance.list[currentIndex][2],255	), t );
			yield return null;
		}
	}

	public IEnumerator GameOverEffect() {
		StartCoroutine(ChangeColorTo(Colors.RGBA(255,41,103,255)));
		yield return Wait.POINT_TWO_SECOND;
		StartCoroutine(ChangeColorTo(Colors.RGBA(255,104,148,255)));
		yield return Wait.POINT_TWO_SECOND;
		StartCoroutine(ChangeColorTo(Colors.RGBA(255,41,103,255)));
		yield return Wait.POINT_TWO_SECOND;
		StartCoroutine(ChangeColorTo(Colors.RGBA(255,104,148,255)));
		yield return Wait.POINT_TWO_SECOND;
		StartCoroutine(ChangeColorTo(Colors.RGBA(255,41,103,255)));
		yield return Wait.POINT_TWO_SECOND;
		StartCoroutine(ChangeColorTo(Colors.RGBA(255,104,148,255)));
		yield return Wait.POINT_TWO_SECOND;
		
		yield return null;

	}

	private IEnumerator ChangeColorTo(Color color) {
		var t = 0f;
		while (t < 1f) {
		
			t += Time.deltaTime / 0.2f;
		
			material.color =Color.Lerp(material.color, color, t );
		
			yield return null;
		}

	}
}
