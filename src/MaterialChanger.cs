/*
 * Sets meshObj's material; a dying bot uses it to colour its ragdoll.
 */
using UnityEngine;

public class MaterialChanger : MonoBehaviour {
	public SkinnedMeshRenderer meshObj;


	public void ChandeMaterial(Material mat)
	{
		meshObj.material = mat;
	}
}
