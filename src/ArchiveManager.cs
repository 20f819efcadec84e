/*
 * Keeps two lists of integer records parsed from an archive string "PT~JY", where each half is
 * ';'-separated records of ','-separated integers. setMapArchive loads both lists, by default from
 * the login data. sendArchive remembers type, index and data and starts an HTTP coroutine. The
 * parameterless getUpArchive then applies the remembered values to the matching list and writes
 * the re-serialised whole back into the login data, keeping that string and the lists in step.
 */
using System;
using System.Collections.Generic;

public class ArchiveManager {

    public List<int[]> mapArchive_PT = new List<int[]>();
    public List<int[]> mapArchive_JY = new List<int[]>();

    private static ArchiveManager instant;
    public static ArchiveManager Instant
    {
        get
        {
            if (instant == null) instant = new ArchiveManager();

            return instant;
        }
    }

    /// <summary>
    /// Hold the last request from sendArchive so the parameterless getUpArchive can apply it; a
    /// second sendArchive before that overwrites them.
    /// </summary>
    private int save_type;
    private int save_index;
    private string save_data;
    

	public void setMapArchive()
    {
        setMapArchive(LoginManage.Instant.loginData.standArchive);
    }

    public void setMapArchive(string archive)
    {
        if (archive == null)
        {
            UnityEngine.Debug.LogError("存档 archive==null");
            return;
        }
        // "1,2;3,4~5" gives PT [[1,2],[3,4]] and JY [[5]]; parts after a second '~' are ignored.
        string[] archives = archive.Split('~');

        // Without a '~' both lists keep their previous contents.
        if (archives.Length < 2)
        {
            UnityEngine.Debug.LogError("存档 archives.Length<2");
            return;
        }

        mapArchive_PT = getMapList(archives[0].Trim()) ;

        mapArchive_JY = getMapList(archives[1].Trim()) ;

    }

    public void sendArchive(int type, int index, string data)
    {
        save_type = type;
        save_index = index;
        save_data = data;

        MyHttp.Instance.StartCoroutine(MyHttp.Instance.ArchiveData(save_type, save_index, save_data));
    }

    public void getUpArchive()
    {
        getUpArchive(save_type, save_index, save_data);
    }

    public void getUpArchive(int type, int index, string archive)
    {

        // Type 0 targets PT and 1 targets JY; any other type changes no list but the stored string
        // is still rewritten.
        switch (type)
        {
            case 0:
                if (index < mapArchive_PT.Count)
                {
                    mapArchive_PT[index] = getData(archive);
                }
                else if (index == mapArchive_PT.Count)
                {
                    mapArchive_PT.Add(getData(archive));
                }
                break;
            case 1:
                if (index < mapArchive_JY.Count)
                {
                    mapArchive_JY[index] = getData(archive);
                }
                else if (index == mapArchive_JY.Count)
                {
                    mapArchive_JY.Add(getData(archive));
                }
                break;
        }


        LoginManage.Instant.loginData.standArchive = getArchiveString();
    }

    private List<int[]> getMapList(string data)
    {
        List<int[]> list = new List<int[]>();
        // An empty half yields an empty list rather than one empty record that int.Parse would
        // reject.
        if (data.Length == 0)
        {
            return list;
        }
        string[] datas = data.Split(';');
        
        
        for (int i = 0; i < datas.Length; i++)
        {
            list.Add(getData(datas[i]));
        }

        return list;
    }

    private int[] getData(string str)
    {
        string[] datas = str.Split(',');
        int[] data = new int[datas.Length];

        for (int i = 0; i < datas.Length; i++)
        {
            data[i] = int.Parse(datas[i]);
        }

        return data;
    }

    public string getArchiveString()
    {
        string ptStr = string.Empty;
        for (int i = 0; i < mapArchive_PT.Count; i++)
        {
            if (ptStr.Length > 0)
            {
                ptStr += ";";
            }
            ptStr += getMapDataString(mapArchive_PT[i]);

        }

        string jyStr = string.Empty;
        for (int i = 0; i < mapArchive_JY.Count; i++)
        {
            if (jyStr.Length > 0)
            {
                jyStr += ";";
            }
            jyStr += getMapDataString(mapArchive_JY[i]);
        }

        // Inverse of setMapArchive; two empty lists produce "~", which setMapArchive reads back as
        // two empty lists.
        return ptStr + "~" + jyStr;
    }

    private string getMapDataString(int[] data)
    {
        string str = string.Empty;
        for (int i = 0; i < data.Length; i++)
        {
            if (str.Length > 0)
            {
                str += ",";
            }
            str += data[i];
        }

        return str;
    }
}
