/*
 * Collects received socket bytes and splits them into complete packages. The caller fills
 * rawBuffer, then calls copyToBuffer with the byte count, which appends those bytes to a growing
 * list. readNetPkg repeatedly reads a 4-byte big-endian body length and waits until the whole body
 * has arrived. It then builds a NetPkg from the body, queues it on the connection pool and drops
 * the consumed bytes. Clear discards any partial data.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class NetDataBuffer
{
    public readonly byte[] rawBuffer = new byte[4096];

    // list只有头部指针
    private readonly List<byte> buffer = new List<byte>(8192);

    // 将数据拷贝到我的缓存中
    public void copyToBuffer(int dataLen)
    {
        byte[] tempBuffer = new byte[dataLen];
        // 从rawBuffer缓存区的0位置开始拷贝dataLen长度数据，到tempBuffer数组的0位置
        Buffer.BlockCopy(rawBuffer, 0, tempBuffer, 0, dataLen);
        // list 的AddRange没有设计成无GC的方式，但是take值操作只设计成了getRange
        // 并没有直接直接返回list的引用，所以可以实现无GC的方式，queue中的byte是类型，每次入队会产生10-12字节的GC
        buffer.AddRange(tempBuffer);
    }

    // 返回向receive协议队列中加入了多少条数据
    public int readNetPkg()
    {
        int count = 0;
        // Strictly greater: at least one body byte must be present before a header is read.
        while (buffer.Count > NetPkg.HEAD_DATA_LEN)
        {

            // 饱和式解包
            int bodyLen = (buffer[0] << 24) + (buffer[1] << 16) + (buffer[2] << 8) + buffer[3];
            // 体长度至少包含1字节的压缩标记，且总长度不能溢出
            if (bodyLen < 1 || bodyLen > int.MaxValue - NetPkg.HEAD_DATA_LEN)
            {
                throw new InvalidDataException("Invalid package body length: " + bodyLen);
            }
            // Example: header bytes 00 00 00 0A give bodyLen 10 and allLen 14.
            int allLen = NetPkg.HEAD_DATA_LEN + bodyLen;
            
            // 够一条协议的长度
            if (buffer.Count < allLen)
            {
                // 不够本条协议的体长度
                break;
            }

            // 提取body
            NetPkg pkg = NetPkg.CreateReceive(buffer.GetRange(NetPkg.HEAD_DATA_LEN, bodyLen).ToArray());

            //通知主线程有消息过来
            NetHelper.Conn.GetPool().AddToReceive(pkg);

            // 丢弃已经解包过的长度
            buffer.RemoveRange(0, allLen);

            // 统计解包了多少条数据,返回以供socket记录日志
            ++count;
        }

        return count;
    }

    public void Clear()
    {
        buffer.Clear();
    }
}
