using System.Collections.Generic;

/// <summary>
/// 美食
/// </summary>
public class Database_Food
{
    private string id;

    /// <summary>
    /// 等级_显示信息（图片）
    /// </summary>
    private Dictionary<int, string> levelSprite;

    /// <summary>
    /// 等级_价格
    /// </summary>
    private Dictionary<int, int> levelPrice;

    /// <summary>
    /// 美食展示图
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public string Sprite(int level)
    {
        if (levelSprite.ContainsKey(level))
        {
            return levelSprite[level];
        }
        return string.Empty;
    }

    /// <summary>
    /// 美食价格
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public int Price(int level)
    {
        if (levelPrice.ContainsKey(level))
        {
            return levelPrice[level];
        }
        return 0;
    }
}
