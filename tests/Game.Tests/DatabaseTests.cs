/*
 * Checks the static game data libraries once GameDatabase has loaded them. Ids named in one
 * library must be found in the others. Runtime objects built from an id must take their starting
 * values and derived rates from the data. Level lookups outside their range must answer -1, an
 * empty string, long.MaxValue or 0 rather than throw. The static constructor loads the data once
 * for the class, before any test runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DatabaseTests
{
    static readonly GameManager_Database Db;

    static DatabaseTests()
    {
        // Init only loads the first database it is handed, so Db can be an object that another
        // test class built.
        Db = GameDatabase.Init(new GameObject("GameManager").AddComponent<GameManager_Database>());
    }

    [Fact]
    public void DatabaseLoadsAndEachLibraryAnswersForItsIds()
    {
        MapLevelProto map = MapLevelLib.GetProtoById("schoolGate");
        // Every dish on the map needs a level table, and the Sprite of every waiter, chef and
        // customer on it names a prefab of its own kind.
        Assert.All(map.DishesList, id => Assert.NotEmpty(DishesLib.GetProtoById(id).LevelUpList));
        Assert.All(map.WaiterList, id => Assert.StartsWith("Prefab_Waiter", WaiterLib.GetProtoById(id).Sprite));
        // A WaiterRt takes its ProtoData from WaiterLib itself, so both give the same object.
        Assert.Same(WaiterLib.GetProtoById("waiter1"), new WaiterRt("waiter1").ProtoData);
        Assert.All(map.ChefList, id => Assert.StartsWith("Prefab_Chef", ChefLib.GetProtoById(id).Sprite));
        Assert.All(map.CustomerList, id => Assert.StartsWith("Prefab_Customer", CustomerLib.GetProtoById(id).Sprite));
        Assert.All(RoleLib.Conf.initialize.quest, id => Assert.NotNull(QuestLib.GetProtoById(id)));
        Assert.All(RoleLib.Conf.initialize.reputation, r => Assert.NotNull(RepuLib.GetProtoById(r.id)));
        Assert.NotNull(RepuLib.GetProtoById(SpeDishesLib.GetProtoById("special1").levelUpInfoList[0].ConsumeRepu));
        Assert.NotNull(RepuLib.GetProtoById(ShopLib.GetProtoById("shop1").ShopMoney));
        Assert.NotNull(AchievementLib.GetProtoById("ach1"));
        Assert.NotNull(OnEventLib.GetProtoById("event1"));
        Assert.NotNull(StringLib.GetProtoById("snackBar"));
    }

    [Fact]
    public void MapStartsFromItsDataAndDerivesItsRates()
    {
        var rt = new MapLevelRt("schoolGate");

        // Only the dish that costs nothing to unlock starts at level 1; tables that cost nothing are open.
        Assert.Equal(new[] { 1, 0, 0, 0, 0 }, rt.DishLevel.Values);
        Assert.Equal(new[] { "dish1" }, rt.GetUnlockDishId());
        Assert.Equal(2, rt.TableNumUnlocked);
        // A stove for each chef that the top chef level has.
        Assert.Equal(2, rt.StoveNumTotal);
        Assert.Equal(4f, rt.CustomerComeInterval);
        Assert.Equal(2.5f, rt.WaiterSpeed);
        Assert.Equal(0.25f, rt.ChefSpeed);
        // dish1's price 10 over the five dishes, a customer every 4 seconds.
        Assert.Equal(30, rt.IncomePerMinu);
    }

    [Fact]
    public void MapUpgradesCostTheNextLevelAndProgressTowardsTheNextCount()
    {
        MapLevelProto map = MapLevelLib.GetProtoById("schoolGate");
        // An upgrade cost past the top level answers -1; for waiters, level 3 costs 400 and level
        // 4 gives -1.
        Assert.Equal((400, -1), (map.WaiterUpgradeConsume(3), map.WaiterUpgradeConsume(4)));
        Assert.Equal((500, -1), (map.ChefUpgradeConsume(3), map.ChefUpgradeConsume(4)));
        Assert.Equal((160, -1), (map.AdUpgradeConsume(1), map.AdUpgradeConsume(2)));
        // A count read for a level outside its table, such as level 5, answers -1.
        Assert.Equal((1, 2, -1), (map.WaiterCount(1), map.WaiterCount(2), map.WaiterCount(5)));
        Assert.Equal((1, 2, -1), (map.ChefCount(2), map.ChefCount(3), map.ChefCount(5)));

        int[] levels = { 0, 1, 2, 3, 4 };
        // Progress is the fraction of the way to the next count. Waiters step by halves, so levels
        // 0 to 3 give 0.5, 1, 0.5, 1. Chefs step by thirds. The top level, 4, gives -1.
        Assert.Equal(new[] { 0.5f, 1f, 0.5f, 1f, -1f }, levels.Select(map.WaiterLvlUpPro));
        Assert.Equal(new[] { 1 / 3f, 2 / 3f, 1f, 1f, -1f }, levels.Select(map.ChefLvlUpPro));
    }

    [Fact]
    public void DishLevelsPriceConsumeAndPicture()
    {
        DishesProto dish = DishesLib.GetProtoById("dish2");
        // For dish2, cost indices 0 to 2 are in range. Price and sprite at level 0 answer as if
        // level 1 for the sprite but -1 for the price. Level 4 is past the table.
        Assert.Equal((100, 250, -1), (dish.GetLevelUpConsume(0), dish.GetLevelUpConsume(2), dish.GetLevelUpConsume(3)));
        Assert.Equal((-1, 30, -1), (dish.GetPrice(0), dish.GetPrice(2), dish.GetPrice(4)));
        Assert.Equal(("dish2_1", "dish2_1", ""), (dish.GetSprite(0), dish.GetSprite(2), dish.GetSprite(4)));
    }

    [Fact]
    public void RoleLevelsOutOfRangeNeedEverythingAndGiveNothing()
    {
        Assert.Equal(5, RoleLib.MaxLevel);
        // Levels run from 1 to MaxLevel. Outside that range the experience needed is
        // long.MaxValue, so it can never be reached, and the reward is 0.
        Assert.Equal((long.MaxValue, 100L, long.MaxValue), (RoleLib.getExp(0), RoleLib.getExp(2), RoleLib.getExp(6)));
        Assert.Equal((0L, 1000L, 0L), (RoleLib.getReward(0), RoleLib.getReward(5), RoleLib.getReward(6)));
    }

    [Fact]
    public void BarDatabaseIsReadFromGameAssets()
    {
        // The bar data is read in these two calls before Lib_Bars is asked for schoolGate. Its
        // WaiterNum maps each level to a waiter count.
        Db.Read_Database_Bar();
        Db.TestRead();
        Assert.Equal(new Dictionary<int, int> { { 0, 1 }, { 1, 1 }, { 2, 2 }, { 3, 2 }, { 4, 2 } },
            Db.Lib_Bars.GetProtoById("schoolGate").WaiterNum);
    }
}
