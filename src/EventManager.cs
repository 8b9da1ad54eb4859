/*
 * Topic-based events between the fishing code and its UI: Subscribe gives a subscriber of a
 * topic whose Handler gets the arguments of every Notify on that topic (UI_Actor listens to
 * UIEvent_Actor topics); Unsubscribe stops it.
 */
using System;
using System.Collections.Generic;

public class EventManager
{
    class Subscriber : ISubscriber
    {
        public string m_strTopic;
        public Action<object[]> m_actHandler;

        public Action<object[]> Handler
        {
            set { m_actHandler = value; }
        }

        public void Unsubscribe()
        {
            m_dicSubscriber[m_strTopic].Remove(this);
        }
    }

    static Dictionary<string, List<Subscriber>> m_dicSubscriber = new Dictionary<string, List<Subscriber>>();

    public static ISubscriber Subscribe(string strTopic)
    {
        List<Subscriber> list;
        if (!m_dicSubscriber.TryGetValue(strTopic, out list))
        {
            list = new List<Subscriber>();
            m_dicSubscriber.Add(strTopic, list);
        }

        Subscriber sub = new Subscriber();
        sub.m_strTopic = strTopic;
        list.Add(sub);

        return sub;
    }

    public static void Notify(string strTopic, params object[] args)
    {
        List<Subscriber> list;
        if (!m_dicSubscriber.TryGetValue(strTopic, out list))
        {
            return;
        }

        foreach (Subscriber sub in list.ToArray())
        {
            if (sub.m_actHandler != null)
            {
                sub.m_actHandler(args);
            }
        }
    }
}
