/// <summary>
/// Runtime dish instance that keeps its template id and resolves the DishesProto through DishesLib
/// on every ProtoData read.
/// </summary>
public class DishesRt
{ 
    private readonly string protoId;

    private long ID
    {
        get; set;
    }

    public DishesRt(string protoId)
    {
        this.protoId = protoId;
        ID = Util_Normal.makeID();
    }

    public DishesProto ProtoData
    {
        get
        {
            return DishesLib.GetProtoById(protoId);
        }
    }
}
