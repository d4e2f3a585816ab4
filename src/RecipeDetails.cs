using UnityEngine;
using UnityEngine.UI;

public class RecipeDetails : MonoBehaviour {
	 private static RecipeDetails _instance;

	 public static RecipeDetails Instance {
		  get {
				if (_instance == null) {
					 _instance = FindObjectOfType<RecipeDetails>();
				}

				return _instance;
		  }
	 }

	 public Text text;

	 /// <summary>
	 /// Shows the recipe's result, then each ingredient with its count on a line of its own.
	 /// </summary>
	 public void Set(CraftingRecipe recipe) {
		  var str = recipe.result.ToString();
		  foreach (var ingredient in recipe.ingredients) {
				str += "\n" + ingredient.type + " x" + ingredient.count;
		  }
		  text.text = str;
	 }
}
