/// <summary>
/// Keeps a prototype id and an ID from Util_Normal.makeID() made at construction, and fetches its
/// AchievementProto from AchievementLib on every ProtoData read.
/// </summary>
public class AchRt
{
    private readonly string protoId;

    private long ID
    {
        get;
    }

    public AchRt(string protoId)
    {
        this.protoId = protoId;
        ID = Util_Normal.makeID();
    }

    public AchievementProto ProtoData
    {
        get
        {
            // Nothing is cached, so each read repeats this lookup.
            return AchievementLib.GetProtoById(protoId);
        }
    }
}
