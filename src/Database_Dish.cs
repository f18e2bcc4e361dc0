/*
 * Per-level data for one dish: upgrade cost, sprite name and price, each kept in its own
 * level-keyed map filled by Set.
 */
using System.Collections.Generic;
public class Database_Dish
{
    private string id;
    private Dictionary<int, long> updateConsumes;
    private Dictionary<int, string> sprites;
    private Dictionary<int, long> prices;
    
    public void Set(string id, 
                    Dictionary<int, long> updateConsumes,
                    Dictionary<int, string> sprites,
                    Dictionary<int, long> prices)
    {
        this.id = id;
        this.updateConsumes = updateConsumes;
        this.sprites = sprites;
        this.prices = prices;
    }

    public long GetPrice(int level)
    {
        // A missing level gives 0 here, an empty string from GetSprite and 0 from
        // GetUpdateConsume. Before Set runs, the maps are null and every lookup throws.
        if (prices.ContainsKey(level))
        {
            return prices[level];
        }
        return 0;
    }

    public string GetSprite(int level)
    {
        if (sprites.ContainsKey(level))
        {
            return sprites[level];
        }
        return string.Empty;
    }

    public long GetUpdateConsume(int level)
    {
        if (updateConsumes.ContainsKey(level))
        {
            return updateConsumes[level];
        }
        return 0;
    }
}
