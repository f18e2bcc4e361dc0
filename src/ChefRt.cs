/// <summary>
/// Runtime chef instance that stores its template id and looks up the ChefProto in ChefLib on each
/// ProtoData read.
/// </summary>
public class ChefRt
{
    private readonly string protoId;

    private long ID
    {
        get;
    }

    public ChefRt(string protoId)
    {
        this.protoId = protoId;
        ID = Util_Normal.makeID();
    }

    public ChefProto ProtoData
    {
        get
        {
            return ChefLib.GetProtoById(protoId);
        }
    }
}
