/*
 * Lazily created singleton that holds a growing list of notice strings. Callers append with
 * AddNotice, read the count and empty the list with ClearNotice; there is no ordering or duplicate
 * check.
 */
using System.Collections.Generic;

public class NoticeSystem
{
    private static NoticeSystem instant;  // 私有静态引用
    public static NoticeSystem Instant   // 公共静态引用
    {
        get
        {
            if (null == instant)
            {
                instant = new NoticeSystem();
            }
            return instant;
        }
    }

    public List<string> noitceList = new List<string>();
    public void AddNotice(string notice)
    {
        noitceList.Add(notice);
    }

    public int NoticeCount()
    {
        return noitceList.Count;
    }

    public void ClearNotice()
    {
        noitceList.Clear();
    }

}
