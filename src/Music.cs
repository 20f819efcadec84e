/*
 * Tracks the current background music id and logs play requests only when the matching GameData
 * switch equals 1.
 */
using UnityEngine;

/// <summary>
/// 音乐音效: 按 GameData 的音乐(yinyue)和音效(yinxiao)开关播放; 这里不发声, 只记录
/// </summary>
public class Music
{
    private static Music instance;
    public static string musicID;       //当前背景音乐

    public static Music Instance()
    {
        if (instance == null)
        {
            instance = new Music();
        }
        return instance;
    }

    public void playMusic(string id)
    {
        // The id is stored even when music is switched off.
        musicID = id;
        if (GameData.yinyue == 1)
            Debug.Log("playMusic " + id);
    }

    public void PauseMusic()
    {
    }

    public void playSound(string id)
    {
        if (GameData.yinxiao == 1)
            Debug.Log("playSound " + id);
    }
}
