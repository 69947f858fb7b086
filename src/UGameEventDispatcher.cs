/*
 * Static publish/subscribe hub that maps a tag string to a list of OnEvent handlers.
 * dispatcherEvent calls the handlers for the event's _TAG in order while holding lockObj.
 * addListener and removeListener edit the list directly, or, while a dispatch is running, queue
 * the change in cacheadd or cacheRemove for the outermost dispatch to apply when it ends. A
 * handler already listed under a tag is not added twice on either path.
 */
using System;
using System.Collections.Generic;

public class UGameEventDispatcher
{
    private static object lockObj = new object();

    private static Dictionary<string, List<OnEvent>> events =
        new Dictionary<string, List<OnEvent>>();

    /// <summary>
    /// Pending changes are tag/handler pairs kept in call order. Adds are applied before removes,
    /// so a handler both added and removed during one dispatch ends up absent.
    /// </summary>
    private static List<KeyValuePair<string,OnEvent>> cacheRemove= new List<KeyValuePair<string, OnEvent>>();
    private static List<KeyValuePair<string, OnEvent>> cacheadd = new List<KeyValuePair<string, OnEvent>>();

    private static bool isDispatching = false;

    public static void dispatcherEvent(object sender, UGameEvent evt)
    {
        // C# lock is re-entrant on the same thread, so a handler can call dispatcherEvent,
        // addListener or removeListener without deadlocking.
        lock (lockObj)
        {
            if (evt == null)
                return;
            // Handlers that call addListener or removeListener during dispatch see this flag and
            // queue their change instead of editing the list being looped over. A dispatch from
            // inside a handler leaves the flag and the queue to the outermost one.
            bool wasDispatching = isDispatching;
            isDispatching = true;
            if (events.ContainsKey(evt._TAG))
            {
                List<OnEvent> handlers = events[evt._TAG];

                // The count is taken before the loop, and each index is checked against the list's
                // current length before it is read.
                int n = handlers.Count;
                
                for (int i = 0; i < n; i++)
                {
                    if (i >= handlers.Count)
                        break;
                    OnEvent item = handlers[i];
                    if (item != null)
                    {
                        item(sender, evt);
                    }
                }
            }

            // The queues are flushed whether or not this tag had handlers, so everything queued
            // during the outermost dispatch is applied when it ends.
            if (!wasDispatching && cacheadd.Count > 0)
            {
                foreach (var item in cacheadd)
                {
                    if (!events.ContainsKey(item.Key))
                    { events[item.Key] = new List<OnEvent>();}
                    if (!events[item.Key].Contains(item.Value))
                    {
                        events[item.Key].Add(item.Value);
                    }
                }
                cacheadd.Clear();
            }
            if (!wasDispatching && cacheRemove.Count > 0)
            {
                foreach (var item in cacheRemove)
                {
                    if (events.ContainsKey(item.Key))
                        events[item.Key].Remove(item.Value);
                }
                cacheRemove.Clear();
            }
            isDispatching = wasDispatching;
        }
    }

    /// <summary>
    /// 添加事件监听
    /// </summary>
    /// <param name="tag">事件标识</param>
    /// <param name="evt">监听方法</param>
    public static void addListener(string tag, OnEvent evt)
    {
        lock (lockObj)
        {
            if (isDispatching)
            {
                cacheadd.Add(new KeyValuePair<string, OnEvent>(tag, evt));
            }
            else
            {
                // Creates the tag's list on first use. Contains compares delegates by target and
                // method, so adding the same handler twice leaves one entry.
                if (!events.ContainsKey(tag))
                {
                    events.Add(tag, new List<OnEvent>());
                }
                if (!events[tag].Contains(evt))
                {
                    events[tag].Add(evt);
                }
            }
        }
    }

    /// <summary>
    /// 移除事件监听
    /// </summary>
    /// <param name="tag"></param>
    /// <param name="evt"></param>
    public static void removeListener(string tag, OnEvent evt)
    {
        lock (lockObj)
        {
            if (isDispatching)
            {
                cacheRemove.Add(new KeyValuePair<string, OnEvent>(tag, evt));
            }
            else
            {
                // Removing a handler that was never added, or from an unknown tag, does nothing,
                // and an emptied list stays in the dictionary.
                if (events.ContainsKey(tag))
                {
                    if (events[tag].Contains(evt))
                    {
                        events[tag].Remove(evt);
                    }
                }
            }
        }
    }
}
