using UnityEngine;

public class ParticleFixer : MonoBehaviour {

	public int orderInLayer;

	/// <summary>
	/// Set every frame, so the particles keep layer Default and order orderInLayer.
	/// </summary>
	void Update () {

		particleSystem.renderer.sortingLayerName = "Default";
		particleSystem.renderer.sortingOrder = orderInLayer;
	}
}
