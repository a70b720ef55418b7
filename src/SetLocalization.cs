/*
 * Replaces the Text with the localized value keyed by the GameObject's name.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq.Expressions;

public class SetLocalization : MonoBehaviour 
{
	void Start()
	{
		gameObject.GetComponent<Text> ().text = Localize.Instance.GetTextValue (gameObject.name);
	}
}
