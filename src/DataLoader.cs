/*
 * Builds recipes from the tab-separated text resource Data/CraftData over several frames. Each
 * line holds a result item name followed by pairs of ingredient name and count. After about ten
 * waiting frames, k reaches 10, 50, 100 and 200. Each stage re-splits every line to create the
 * array, size ingredients, set results, then fill ingredients.
 */
using UnityEngine;

public class DataLoader : MonoBehaviour {
    public CraftingRecipe[] recipes;
    string[] strLines;
    string[] strLine;
    int k;
    int t;
    bool b;
    void Awake () {

    }
	    void Update () {
        if (!b) {
            t++;
            if (t > 10) {
                b = true;
            }
        }
        if (b) {
            k++;
            if (k == 10) {
                var textData = Resources.Load ("Data/CraftData") as TextAsset;
                strLines = textData.text.Split (new char[] { '\n' });
                recipes = new CraftingRecipe[strLines.Length];
                for(int i = 0; i < recipes.Length; i++)
                {
                    strLine = strLines [i].Split(new char[] { '\t' });
                }
            }
            if (k == 50) {
                for (int i = 0; i < strLines.Length; i++) {
                    strLine = strLines [i].Split (new char[] { '\t' });
                    // (Length-1)/2 counts the pairs after the result field. For example, 5 fields
                    // give 2 ingredients, and 6 fields also give 2, leaving the last field unread.
                    recipes [i].ingredients = new CraftingIngredient[(strLine.Length-1)/2];
                }
            }
            if (k == 100) {
                for (int i = 0; i < strLines.Length; i++) {
                    strLine = strLines [i].Split (new char[] { '\t' });
                    recipes [i].result = (ItemType)System.Enum.Parse (typeof(ItemType), strLine [0]);
                }
            }
            if (k == 200) {
                for (int i = 0; i < strLines.Length; i++) {
                    strLine = strLines [i].Split (new char[] { '\t' });
                    for (int ib = 0; ib < (strLine.Length-1)/2; ib++) {
                        // Ingredient ib reads its name from field ib*2+1 and its count from
                        // ib*2+2, so ingredient 0 uses fields 1 and 2.
                        recipes [i].ingredients [ib].type = (ItemType)System.Enum.Parse (typeof(ItemType), strLine [ib*2+1]);
                        recipes [i].ingredients [ib].count = int.Parse(strLine [ib*2+2]);
                    }
                }
            }
        }
    }
}
