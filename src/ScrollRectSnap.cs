using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Scroll rect snap like iOS
/// </summary>
public class ScrollRectSnap : MonoBehaviour {
	/// <summary>
	/// View gameObject
	/// </summary>
	public GameObject itemView;
	/// <summary>
	/// Item gameObject
	/// </summary>
	public GameObject[] items;
	/// <summary>
	/// Center rect transform
	/// </summary>
	public RectTransform center;
	/// <summary>
	/// Pagination gameObject
	/// </summary>
	public GameObject pagination;
	/// <summary>
	/// Dot gameObject
	/// </summary>
	public GameObject dot;
	/// <summary>
	/// Pagination dot list
	/// </summary>
	List<GameObject> paginationDots = new List<GameObject>();
	/// <summary>
	/// X Padding value
	/// </summary>
	float xPadding;
	/// <summary>
	/// Index of selected image
	/// </summary>
	public int selectedIndex;
	/// <summary>
	/// Raw image instance
	/// </summary>
	public RawImage iView;

	private RectTransform panel;
	private float[] distance;
	private int count;
	private bool dragging;
	private bool isInitialized;
	int itemDistance;
	int minItemNum;

	public static ScrollRectSnap instance;

	/// <summary>
	/// On Instantiation
	/// </summary>
	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Initialization 
	/// </summary>
	public void Init() {
		isInitialized = true;
		GetAllItems();
		panel = itemView.GetComponent<RectTransform>();
		// Spacing is two thirds of the texture width; for example, a 300-pixel width gives
		// 200-pixel steps.
		xPadding = iView.texture.width / 1.5f;
		SetPadding();
		distance = new float[items.Length];
		// Step size between neighbouring items, taken from the first two after SetPadding has
		// spaced them.
		itemDistance = (int)Mathf.Abs(items[1].GetComponent<RectTransform>().
			anchoredPosition.x - items[0].GetComponent<RectTransform>().
			anchoredPosition.x);
	}

	/// <summary>
	/// Gets all items from the child
	/// </summary>
	void GetAllItems () {
		// Only direct children with the "Cell" tag are collected, in hierarchy order.
		items = CBehaviour.FindGameObjectsWithTagInChild(itemView, "Cell");
		count = items.Length;
		// Dots are added each time Init is called, so calling it twice would double them.
		CreatePagination();
	}

	/// <summary>
	/// Create pagination accordingly to items
	/// </summary>
	void CreatePagination() {
		// Instantiate dots for the card
		for(int i = 0; i < count; i++) {
			GameObject go = Instantiate(dot);
			go.transform.parent = pagination.transform;
			paginationDots.Add(go);
		}
	}

	/// <summary>
	/// Set padding
	/// </summary>
	void SetPadding() {
		float f = xPadding;
		for(int i = 1; i < items.Length; i++) {
			// The first item stays where it is; item i moves to i times xPadding, for example 200,
			// 400 and so on.
			items[i].transform.localPosition = new Vector2(f, 0);
			f += xPadding;
		}
	}

	/// <summary>
	/// Animation per frame
	/// </summary>
	void Update() {
		// Runs before the initialisation check, so taps are handled even before Init.
		OnMouseTouchUp();
		// Dont run animate if list is not initialized
		if(!isInitialized) {
			return;
		}
		// Calculate distance as per number of items and check closest number
		for(int i = 0; i < items.Length; i++) {
			distance[i] = Mathf.Abs(center.transform.position.x - items[i].transform.position.x);
		}
		float minDistance = Mathf.Min(distance);
		for(int i = 0; i < items.Length; i++) {
			// On an exact tie, the last matching index becomes minItemNum, yet every tied dot is
			// still highlighted.
			if(minDistance == distance[i]) {
				minItemNum = i;
				Select(i);
			} else {
				Deselect(i);
			}
		}
		// If not dragging, fit the closest item
		if(!dragging) {
			// Target is the negative offset of the nearest item; for example, item 2 with a 200
			// spacing gives -400.
			LerpToItem(minItemNum * -itemDistance);
		}
	}

	/// <summary>
	/// Select the dot
	/// </summary>
	/// <param name="index">Index of dot</param>
	void Select(int index) {
		paginationDots[index].gameObject.transform.Find("Image").gameObject.GetComponent<Image>().color = Colors.RGB(26f, 188f, 156f);
	}

	/// <summary>
	/// Deselect the dot
	/// </summary>
	/// <param name="index">Index of dot</param>
	void Deselect(int index) {
		paginationDots[index].gameObject.transform.Find("Image").gameObject.GetComponent<Image>().color = Colors.RGB(234f, 234f, 234f);
	}

	/// <summary>
	/// Go to closest item
	/// </summary>
	/// <param name="position">Position of item</param>
	void LerpToItem(int position) {
		// A 10-times-deltaTime factor gives exponential easing that approaches the target but
		// never quite reaches it.
		float newX = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * 10f);
		Vector2 newPosition = new Vector2(newX, panel.anchoredPosition.y);
		panel.anchoredPosition = newPosition;
	}

	/// <summary>
	/// Start dragging
	/// </summary>
	public void StartDragging() {
		dragging = true;
	}

	/// <summary>
	/// End dragging
	/// </summary>
	public void EndDragging() {
		StartCoroutine(SetDraggingToFalse());
	}

	/// <summary>
	/// Set dragging to false
	/// </summary>
	IEnumerator SetDraggingToFalse() {
		// The delay keeps the release that ends a drag from also counting as a tap on a cell.
		yield return Wait.POINT_TWO_SECOND;
		dragging = false;
	}

	/// <summary>
	/// Touch process, if not dragging, and touched the cell, open url
	/// </summary>
	void OnMouseTouchUp() {
		if (Input.GetMouseButtonUp(0)) {
			PointerEventData data = new PointerEventData(EventSystem.current);
			data.position = Input.mousePosition;
			List<RaycastResult> list = new List<RaycastResult>();
			EventSystem.current.RaycastAll(data, list);
			foreach(RaycastResult hit in list) {
				GameObject obj = hit.gameObject;
				if(obj.tag == "CellChild") {
					// A release that ends a drag happens while dragging is still true, so it never
					// opens a store link.
					if(!dragging) {
						GameObject cell = obj.transform.parent.gameObject;
						Application.OpenURL(cell.GetComponent<
							GamesCell>().url);
						Debug.Log(cell.name);
					}
				}
			}
		}
	}
}
