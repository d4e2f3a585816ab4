/*
 * Checks that DataLoader, given 210 frames, turns the scene's craft data into six recipes with the
 * expected results, ingredient types and counts.
 */
using UnityEngine;
using Xunit;

public class DataTests
{
    [Fact]
    public void DataLoaderReadsTheCraftDataIntoRecipes()
    {
        var s = Scene.Build();
        Engine.Frame(210);
        var recipes = s.loader.recipes;
        Assert.Equal(6, recipes.Length);
        Assert.Equal(ItemType.Axe, recipes[0].result);
        Assert.Equal(ItemType.Stone, recipes[0].ingredients[1].type);
        Assert.Equal(1, recipes[0].ingredients[1].count);
        Assert.Equal(ItemType.Fiber, Assert.Single(recipes[3].ingredients).type);
        Assert.Equal(4, recipes[5].ingredients[0].count);
    }
}
