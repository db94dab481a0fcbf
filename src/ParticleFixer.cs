using UnityEngine;

public class ParticleFixer : MonoBehaviour {

	public int orderInLayer;

	/// <summary>
	/// Set every frame, so orderInLayer is never applied; order stays -5.
	/// </summary>
	void Update () {

		particleSystem.renderer.sortingLayerName = "Default";
		particleSystem.renderer.sortingOrder = -5;
	}
}
