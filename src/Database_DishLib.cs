/*
 * Dish registry keyed by id; GetDish returns null for unknown ids.
 */
using System.Collections.Generic;
public class Database_DishLib
{
    public Database_Dish GetDish(string id)
    {
        if (dishLab.ContainsKey(id))
        {
            return dishLab[id];
        }
        return null;
    }

    private Dictionary<string, Database_Dish> dishLab = new Dictionary<string, Database_Dish>();
}
