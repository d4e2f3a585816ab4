/*
 * A recipe entry button: clicking passes its recipe to RecipeDetails.Instance.Set, and text
 * updates are applied at the end of the current frame by a coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class RecipeItem : MonoBehaviour {
	 public CraftingRecipe craftingRecipe;

	 [SerializeField] private Button _button;
	 public Button button {
		  get {
				if (_button == null) {
					 _button = GetComponent<Button>();
				}

				return _button;
		  }
	 }

	 private Text _text;
	 public Text text {
		  get {
				if (_text == null) {
					 _text = GetComponentInChildren<Text>();
				}

				return _text;
		  }
	 }

	 public void ItemClick() {
		  RecipeDetails.Instance.Set(craftingRecipe);
	 }

	 public void UpdateText(string str) {
		  // StartCoroutine needs this object to be active.
		  StartCoroutine(UpdateTextAfterAFrame(str));
	 }

	 private IEnumerator UpdateTextAfterAFrame(string str) {
		  yield return new WaitForEndOfFrame();
		  text.text = str;
	 }
}
