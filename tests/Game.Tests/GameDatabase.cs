/// <summary>
/// The database libraries are static and Load adds to them, so the first GameManager_Database that
/// a test hands in loads them, once, for every test.
/// </summary>
static class GameDatabase
{
    static GameManager_Database loaded;

    public static GameManager_Database Init(GameManager_Database database)
    {
        if (loaded == null)
        {
            database.Init();
            loaded = database;
        }
        return loaded;
    }
}
