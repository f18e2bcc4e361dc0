/*
 * Represents one network package in one of three forms and converts between protobuf messages and
 * wire bytes. CreateSend serializes a message and prefixes a one-byte compression flag, gzipping
 * when the serialized data reaches 512 bytes. It then prepends a 4-byte big-endian length of flag
 * plus body. CreateReceive takes a body without the length header, reads the flag, gunzips if
 * needed and parses a NetMsg. CreateInner carries only a socket state for the inner queue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Google.Protobuf;
using ICSharpCode.SharpZipLib.GZip;
using protobuf;

/*
    1 客户端打包消息类型：
        客户端请求  NetMsg
        长度为4的byte数组 frame =  HEAD_DATA_LEN
        长度为正文    data =  frame + body.Count
 
    2 服务器解包采用饱和式拆包。
        解包流程。
*/

public class NetPkg
{
    // 数据包中附加4字节头部信息包含了包长度，这个长度不含该长度所在的四字节。
    public const int HEAD_DATA_LEN = 4;

    // 压缩标记
    //没被压缩
    private const byte FLAG_ZIP_NO = 0;
    //被压缩
    private const byte FLAG_ZIP_YES = 1;

    private NetMsgType mType;
    private byte[] mData;
    private IMessage mMessage;
    private NetSocketState mSocketState;

    public NetMsgType GetMsgType() { return mType; }
    /// <summary>
    /// mData is set only by CreateSend; it stays null for received and inner packages.
    /// </summary>
    public byte[] GetData() { return mData; }
    public IMessage GetMessage() { return mMessage; }
    public NetSocketState GetSocketState() { return mSocketState; }

    /// <summary>
    /// Returns an empty string for a non-inner package whose message is null.
    /// </summary>
    public override string ToString()
    {
        string str = "";
        if(mType == NetMsgType.inner_socket)
        {
            str = "T_NET_PACKAGE : InnerMsg : mSocketState = " + mSocketState; 
        }
        else if (mType == NetMsgType.client_server && mMessage != null)
        {
            str = "T_NET_PACKAGE : ToServer : mMessage = " + mMessage.ToString();
        }
        else if (mMessage != null)
        {
            str = "T_NET_PACKAGE : ToClient : mMessage = " + mMessage.ToString();
        }
        return str;
    }
    // ================================================================================================
    #region 工厂方法

    public static NetPkg CreateInner(NetSocketState state)
    {
        NetPkg pkg = new NetPkg();
        pkg.mType = NetMsgType.inner_socket;
        pkg.mSocketState = state;
        return pkg;
    }

    // 通过接收到的数据中反制初始化
    public static NetPkg CreateReceive(byte[] data)
    {
        NetPkg pkg = new NetPkg();
        pkg.mType = NetMsgType.server_client;

        // 拆
        // 解压
        byte[] dataUnzip = UnzipData(data);
        pkg.mMessage = NetMsg.Parser.ParseFrom(dataUnzip);
        return pkg;
    }

    public static NetPkg CreateSend(IMessage iMessage)
    {
        NetPkg pkg = new NetPkg();
        pkg.mType = NetMsgType.client_server;

        // protobuf实体类转成二进制数据
        byte[] data = IMessageToBytes(iMessage);

        // 压缩
        bool flagZip = data != null && data.Length >= 512;
        // Example: a 100-byte serialization becomes 101 bytes (flag 0, then raw); a 600-byte one
        // becomes flag 1 followed by gzip output.
        data = ZipData(data, flagZip);

        // 打包
        List<byte> buffer = new List<byte>(HEAD_DATA_LEN + data.Length);
        // 添加4个字节的长度
        buffer.Add((byte)((data.Length & 0xFF000000) >> 24));
        buffer.Add((byte)((data.Length & 0x00FF0000) >> 16));
        buffer.Add((byte)((data.Length & 0x0000FF00) >> 8));
        buffer.Add((byte)((data.Length & 0x000000FF) >> 0));
        buffer.AddRange(data);
        pkg.mData = buffer.ToArray();

        return pkg;
    }
    #endregion

    /*
        外界不知道具体的消息类型
    */
    #region 专属方法
    private static byte[] IMessageToBytes(IMessage message)
    {
        MemoryStream stream = new MemoryStream();
        CodedOutputStream cos = new CodedOutputStream(stream);
        message.WriteTo(cos);

        // 内置了一个缓存 4096字节，会将过多的超出上限，会将之前的部分发送出去，剩余的部分继续写入，所以这里需要冲刷一下。
        // Flush 和这个stream的缓存大小没有必要的关系，即使小于这个缓存区也会呗向下执行。
        cos.Flush();

        // ToArray returns only the bytes written, not the stream's spare capacity.
        return stream.ToArray();
    }
    private static byte[] ZipData(byte[] data, bool flagZip)
    {
        MemoryStream stream = new MemoryStream();
        // 判断是否需要压缩
        if (!flagZip)
        {
            // 写入不压缩的标杆，提供客户端使用
            stream.WriteByte(FLAG_ZIP_NO);
            stream.Write(data, 0, data.Length);
            stream.Flush();
            return stream.ToArray();
        }
        else
        {
            // 写入压缩的标杆，提供客户端使用
            stream.WriteByte(FLAG_ZIP_YES);
            // 进行gzip压缩
            GZipOutputStream zip = new GZipOutputStream(stream);
            zip.Write(data, 0, data.Length);
            zip.Flush();
            // Close completes the gzip stream; MemoryStream.ToArray still works after its stream
            // is closed.
            zip.Close();
            return stream.ToArray();
        }
    }

    static byte[] UnzipData(byte[] data)
    {
        if (data == null || data.Length < 1)
        {
            throw new InvalidDataException("Package body is empty.");
        }
        // Strips the flag byte; a 1-byte body yields an empty array, which parses to a NetMsg with
        // no data set.
        byte[] dataNew = new byte[data.Length - 1];
        Array.Copy(data, 1, dataNew, 0, dataNew.Length);

        // Any flag other than 0 is treated as gzip.
        if (data[0] == FLAG_ZIP_NO)
        {
            // 不压缩
            return dataNew;
        }
        else
        {
            // gzip解压
            GZipInputStream gzi = new GZipInputStream(new MemoryStream(dataNew));
            MemoryStream re = new MemoryStream();
            int count = 0;
            byte[] buffer = new byte[4096];
            // Reads in 4096-byte chunks until Read returns 0 at the end of the gzip data.
            while ((count = gzi.Read(buffer, 0, buffer.Length)) != 0)
            {
                re.Write(buffer, 0, count);
            }
            return re.ToArray();
        }
    }
    #endregion  // IMPL

}
