using UnityEngine;

/// <summary>
/// The player's survival state: the recipes in reach, what was gathered of each item type, and five
/// stats, each kept within 0 and its maximum and shown on its StatBar.
/// </summary>
public class PlayerData : MonoBehaviour {
    public RecipeList recList;
    public int[] counterGathered = new int[(int)ItemType.BMetalTrap + 1];
    public float healthCurrent = 100, healthMax = 100;
    public float energyCurrent = 100, energyMax = 100;
    public float foodCurrent = 100, foodMax = 100;
    public float waterCurrent = 100, waterMax = 100;
    public float oxygenCurrent = 100, oxygenMax = 100;
    public StatBar healthBar, energyBar, foodBar, waterBar, oxygenBar;
    void Update () {
        ShowOn (healthBar, healthCurrent, healthMax);
        ShowOn (energyBar, energyCurrent, energyMax);
        ShowOn (foodBar, foodCurrent, foodMax);
        ShowOn (waterBar, waterCurrent, waterMax);
        ShowOn (oxygenBar, oxygenCurrent, oxygenMax);
    }
    static void ShowOn (StatBar bar, float current, float max) {
        bar.SetMax ((int)max);
        bar.SetCurrent ((int)current);
    }
    public void ChangeHealth (float delta) {
        healthCurrent = Mathf.Clamp (healthCurrent + delta, 0, healthMax);
    }
    public void ChangeStats (float health, float energy, float food, float water, float oxygen) {
        ChangeHealth (health);
        energyCurrent = Mathf.Clamp (energyCurrent + energy, 0, energyMax);
        foodCurrent = Mathf.Clamp (foodCurrent + food, 0, foodMax);
        waterCurrent = Mathf.Clamp (waterCurrent + water, 0, waterMax);
        oxygenCurrent = Mathf.Clamp (oxygenCurrent + oxygen, 0, oxygenMax);
    }
}
