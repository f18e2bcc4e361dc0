/// <summary>
/// Runtime customer instance holding its template id and an ID from Util_Normal.makeID. ProtoData
/// resolves the CustomerProto through CustomerLib on every read.
/// </summary>
public class CustomerRt
{
    /// <summary>
    /// 模板Id
    /// </summary>
    private readonly string protoId;

    private long ID
    {
        get; set;
    }

    public CustomerRt(string protoId)
    {
        this.protoId = protoId;
        ID = Util_Normal.makeID();
    }

    public CustomerProto ProtoData
    {
        get
        {
            return CustomerLib.GetProtoById(protoId);
        }
    }
}
