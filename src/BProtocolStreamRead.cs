/*
 * Reads the tagged fields that BProtocolStreamWrite wrote, in ascending tag order. A field the
 * stream lacks leaves the value as it is; a field the reader does not ask for is skipped. A read
 * fails when the stream is broken or a field's length does not fit its type.
 */
using System;
using System.Text;

public class BProtocolStreamRead
{
    byte[] m_data;
    int m_iPos;

    public BProtocolStreamRead(byte[] data)
    {
        m_data = data;
    }

    public bool Read(BCryptInt v, int tag)
    {
        byte[] field;
        if (!ReadField(tag, 4, out field))
        {
            return false;
        }
        if (field != null)
        {
            v.val = BitConverter.ToInt32(field, 0);
        }
        return true;
    }

    public bool Read(BCryptInt64 v, int tag)
    {
        byte[] field;
        if (!ReadField(tag, 8, out field))
        {
            return false;
        }
        if (field != null)
        {
            v.val = BitConverter.ToInt64(field, 0);
        }
        return true;
    }

    public bool Read(BCryptFloat v, int tag)
    {
        byte[] field;
        if (!ReadField(tag, 4, out field))
        {
            return false;
        }
        if (field != null)
        {
            v.val = BitConverter.ToSingle(field, 0);
        }
        return true;
    }

    public bool Read(BCryptBool v, int tag)
    {
        byte[] field;
        if (!ReadField(tag, 1, out field))
        {
            return false;
        }
        if (field != null)
        {
            v.val = field[0] != 0;
        }
        return true;
    }

    public bool Read(BCryptString v, int tag)
    {
        byte[] field;
        if (!ReadField(tag, -1, out field))
        {
            return false;
        }
        if (field != null)
        {
            v.val = Encoding.UTF8.GetString(field);
        }
        return true;
    }

    public bool ReadClass(BProtocolBase v, int tag)
    {
        byte[] field;
        if (!ReadField(tag, -1, out field))
        {
            return false;
        }
        return field == null || v.Read(new BProtocolStreamRead(field));
    }

    /// <summary>
    /// Adds each record of the array field to the list.
    /// </summary>
    public bool ReadArray<T>(BCryptList<T> list, int tag) where T : BProtocolBase, new()
    {
        byte[] field;
        if (!ReadField(tag, -1, out field))
        {
            return false;
        }
        if (field != null)
        {
            BProtocolStreamRead s = new BProtocolStreamRead(field);
            for (int i = 1; s.m_iPos < field.Length; i++)
            {
                T item = new T();
                if (!s.ReadClass(item, i))
                {
                    return false;
                }
                list.Add(item);
            }
        }
        return true;
    }

    /// <summary>
    /// Moves to the field of the tag, skipping fields of lower tags. The field is null when the
    /// stream lacks it; iSize is the length its type needs (-1: any).
    /// </summary>
    bool ReadField(int tag, int iSize, out byte[] field)
    {
        field = null;
        while (m_iPos + 6 <= m_data.Length)
        {
            int iTag = BitConverter.ToUInt16(m_data, m_iPos);
            int iLength = BitConverter.ToInt32(m_data, m_iPos + 2);
            if (iLength < 0 || iLength > m_data.Length - m_iPos - 6)
            {
                return false;
            }
            if (iTag > tag)
            {
                return true;
            }
            m_iPos += 6;
            if (iTag == tag)
            {
                if (iSize >= 0 && iLength != iSize)
                {
                    return false;
                }
                field = new byte[iLength];
                Array.Copy(m_data, m_iPos, field, 0, iLength);
                m_iPos += iLength;
                return true;
            }
            m_iPos += iLength;
        }
        return m_iPos == m_data.Length;
    }
}
