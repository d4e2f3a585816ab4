using UnityEngine;
using System.Linq;

/// <summary>
/// Runs in the editor. Ticking doIt swaps every object for a prefab instance at the same pose,
/// parented here; the array then holds the instances.
/// </summary>
[ExecuteInEditMode]
public class ChangeObjectToPrefab : MonoBehaviour {

	public Transform[] objects;
	public Object prefab;
	public bool doIt;

	void Start () {
		// Defaults to child Tree transforms when nothing is assigned.
		if(objects == null || objects.Length == 0)
			objects = GetComponentsInChildren<Tree>().Select(ob=>ob.GetComponent<Transform>()).ToArray();
	}
	
	void Update () {
		if(doIt){
			for (int i = 0; i < objects.Length; i++) {
				var obj = objects[i];
				var g = Instantiate(prefab, obj.position, obj.rotation) as GameObject;
				g.name = prefab.name;
				g.transform.parent = transform;
				DestroyImmediate(objects[i].gameObject);
				objects[i] = g.transform;
			}

			doIt = false;
		}
	}
}
