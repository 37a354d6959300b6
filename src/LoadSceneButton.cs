/*
 * Loads a scene by build index, e.g. from a UI button event passing the index.
 */
using UnityEngine;

public class LoadSceneButton : MonoBehaviour {

	public void LoadNewScene (int targetScene) {
		Application.LoadLevel(targetScene);

	}
}
