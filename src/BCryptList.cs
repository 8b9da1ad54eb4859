/*
 * A list of protocol records kept with crypt like the values inside them: SetCrypt turns crypt on
 * for the list and every record in it, and a record added later gets it too.
 */
using System.Collections.Generic;

public class BCryptList<T> where T : BProtocolBase
{
    List<T> m_list = new List<T>();
    bool m_bCrypt;

    public int Count { get { return m_list.Count; } }

    public void Add(T item)
    {
        if (m_bCrypt)
        {
            item.SetCrypt();
        }
        m_list.Add(item);
    }

    /// <summary>
    /// Takes the records of another list in place of its own.
    /// </summary>
    public void Set(BCryptList<T> v)
    {
        m_list.Clear();
        foreach (T item in v)
        {
            Add(item);
        }
    }

    public void SetCrypt()
    {
        m_bCrypt = true;
        foreach (T item in m_list)
        {
            item.SetCrypt();
        }
    }

    public List<T>.Enumerator GetEnumerator()
    {
        return m_list.GetEnumerator();
    }
}
