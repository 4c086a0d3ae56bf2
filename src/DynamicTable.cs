using UnityEngine;
using System.Collections.Generic;


/**
 * Tabel dinamic, adauga n elemente copie fidele a primului elemnet (element)
 * indexat de la 1 pana n. Prin Inspector din obiectul @DynamicTable se poate modifica
 * prefab-ul care va fi copiat si numarul de copii care se vor genera.
 */


[ExecuteInEditMode]
[RequireComponent (typeof(UITable))]
public class DynamicTable : MonoBehaviour {
	const string NAME_PREFIX = "element";
	
	public GameObject element;
	public int number = 1;
	public bool refreshOnAwake;
	[HideInInspector]
	public List<GameObject> elementsList = new List<GameObject>();
	
	private UITable uiTable;
	/* Folosit pentru a verifica daca element este copil al DynamicTable */
	private bool isPrefab; 
	/* Memoreaza primul element (pentru a se putea verifica schimbarile prefab-ului in update) */
	GameObject firstElement;
	
	
	void Awake() {
		if (refreshOnAwake) {
			refresh();
		}
	}
	
	/// <summary>
	/// In the editor this rebuilds every frame, so Inspector changes to element or number show at
	/// once; in play mode only Awake can rebuild.
	/// </summary>
	void Update() {
		if (!Application.isPlaying) {
			refresh();
		}
	}
	
	public void refresh() {
		if (uiTable == null) {
			uiTable = gameObject.GetComponent<UITable>();  
		}
		
		GameObject newObject;
		
		// After a reload only the list is kept: slot 0 is then a clone unless it is element.
		if (firstElement == null && element != null && elementsList.Count > 0) {
			isPrefab = elementsList[0] != element;
		}
		
		// With no source or a zero count all copies go; when element is a child of the table, slot
		// 0 is that original and stays in the scene.
		if (element == null || number == 0) {
			if (elementsList.Count > 0) {
				/* sterge toate elementele copie */
				for (int i = (isPrefab ? 0 : 1); i < elementsList.Count; i++) {
					DestroyImmediate(elementsList[i]);
				}
				/* reseteaza lista de copil obiecte */
				elementsList = new List<GameObject>();
				
				if (uiTable != null) {
					uiTable.Reposition();
				}
			}
			firstElement = null;
			return;
		}
		
		if (firstElement != element) {
			firstElement = element;
			
			/* sterge toate elementele copie */
			for (int i = (isPrefab ? 0 : 1); i < elementsList.Count; i++) {
				DestroyImmediate(elementsList[i]);
			}
			/* reseteaza lista de copil obiecte */
			elementsList = new List<GameObject>();
			
			// isPrefab is cleared only after the old copies are removed, so that removal still
			// keeps or drops slot 0 by the old element's rule.
			isPrefab = false;
			/* daca element e prefab adauga-l pe poz 0, altfel pune-l pe poz 1 */
			if (element.transform.parent != transform) {
				// An element not parented to the table is cloned into slot 0; a direct child is
				// itself used as slot 0.
				isPrefab = true;
				newObject = NGUITools.AddChild(gameObject, element);
				newObject.name = NAME_PREFIX + "00";
				elementsList.Add(newObject);
			} else {
				element.name = NAME_PREFIX + "00";
				elementsList.Add(element);
			}
			
			if (uiTable != null) {
				uiTable.Reposition();
			}
		}
		
		if (elementsList.Count < number) {
			for (int i = elementsList.Count; i < number; i++) {
				newObject = NGUITools.AddChild(gameObject, element);
				// Names follow the slot: element01, element02 and so on; past 99 the index gets
				// three digits.
				newObject.name = NAME_PREFIX + i.ToString("00");
				elementsList.Add(newObject);
			}
			
			if (uiTable != null) {
				uiTable.Reposition();
			}
		}
		else if (elementsList.Count > number) {
			// Shrinking removes from the end, so slot 0 and the lower names stay.
			for (int i = number; i < elementsList.Count; i++) {
				DestroyImmediate(elementsList[i]);
			}
			elementsList.RemoveRange(number, elementsList.Count - number);
			
			if (uiTable != null) {
				uiTable.Reposition();
			}
		}
	}
}
