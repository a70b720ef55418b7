/*
 * Reports the language screen to analytics once when the page starts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq.Expressions;

public class LanguagePage : MonoBehaviour 
{
	void Start()
	{
		CAnalytics.Report (CAnalytics.LANGUAGE_SCENE);
	}
}
