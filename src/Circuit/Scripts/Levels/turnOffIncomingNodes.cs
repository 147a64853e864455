/*
 * Hides node objects and enables the 2D colliders on trigger objects, using either tag-found sets
 * gathered in Start or building arrays set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class turnOffIncomingNodes : MonoBehaviour
{

	GameObject[] TriggerColliders;
	Collider2D[] triggerColliders;
	GameObject[] Nodes;

	void Start()
	{
		if (Nodes == null) {
			Nodes = GameObject.FindGameObjectsWithTag ("IncomingNodes");
		}

		if (TriggerColliders == null) {
			TriggerColliders = GameObject.FindGameObjectsWithTag ("Node");
		}
	}
	/// <summary>
	/// Start must run first to fill both arrays, and each object tagged Node needs a Collider2D.
	/// </summary>
	public void turnOffNodes()
	{
		foreach (var item in Nodes) {
			item.SetActive (false);
		}

		foreach (GameObject item in TriggerColliders) {
			item.GetComponent<Collider2D> ().enabled = true;
		}
	}
	[Header("Nodos de edificios")]
	public GameObject[] BuildingNodes;
	public GameObject[] TriggerBuildingColliders;

	/// <summary>
	/// Same steps over the inspector arrays, so it does not depend on Start.
	/// </summary>
	public void turnOffSpecialNodes()
	{
		foreach (var item in BuildingNodes) {
			item.SetActive (false);
		}

		foreach (GameObject item in TriggerBuildingColliders) {
			item.GetComponent<Collider2D> ().enabled = true;
			}
	}

}
