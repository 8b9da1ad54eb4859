/*
 * Writes a protocol record as a binary stream of tagged fields, in ascending tag order. Each
 * field is: tag (2 bytes), length (4 bytes), value. Values: int 4 bytes, long 8, float 4, bool 1,
 * string UTF-8 (a null string is left out), a class the stream of its own fields, an array the
 * stream of its records tagged 1, 2, 3 ... All numbers little-endian. BProtocolStreamRead reads it.
 */
using System;
using System.IO;
using System.Text;

public class BProtocolStreamWrite
{
    MemoryStream m_stream = new MemoryStream();
    int m_iLastTag;

    public byte[] ToArray()
    {
        return m_stream.ToArray();
    }

    public bool Write(BCryptInt v, int tag)
    {
        return WriteField(tag, BitConverter.GetBytes(v.val));
    }

    public bool Write(BCryptInt64 v, int tag)
    {
        return WriteField(tag, BitConverter.GetBytes(v.val));
    }

    public bool Write(BCryptFloat v, int tag)
    {
        return WriteField(tag, BitConverter.GetBytes(v.val));
    }

    public bool Write(BCryptBool v, int tag)
    {
        return WriteField(tag, BitConverter.GetBytes(v.val));
    }

    public bool Write(BCryptString v, int tag)
    {
        if (v.val == null)
        {
            return true;
        }
        return WriteField(tag, Encoding.UTF8.GetBytes(v.val));
    }

    public bool WriteClass(BProtocolBase v, int tag)
    {
        BProtocolStreamWrite s = new BProtocolStreamWrite();
        if (!v.Write(s))
        {
            return false;
        }
        return WriteField(tag, s.ToArray());
    }

    public bool WriteArray<T>(BCryptList<T> list, int tag) where T : BProtocolBase
    {
        BProtocolStreamWrite s = new BProtocolStreamWrite();
        int i = 0;
        foreach (T item in list)
        {
            if (!s.WriteClass(item, ++i))
            {
                return false;
            }
        }
        return WriteField(tag, s.ToArray());
    }

    /// <summary>
    /// Fails when the tag is out of range or not above the last one written.
    /// </summary>
    bool WriteField(int tag, byte[] data)
    {
        if (tag <= m_iLastTag || tag > ushort.MaxValue)
        {
            return false;
        }
        m_iLastTag = tag;
        m_stream.Write(BitConverter.GetBytes((ushort)tag));
        m_stream.Write(BitConverter.GetBytes(data.Length));
        m_stream.Write(data);
        return true;
    }
}
