/*
 * Shared constants: enums for layers, tags and room types, a helper that turns a layer name into
 * its index, and static identity and version strings read by other code.
 */
using UnityEngine;

public class MyData
{
    public enum Layer
    {
        Enemy,
        Player,
        Bullet,
        Map,
        Block,
        Item,
        Guide,
        Shop,
        Markting,
        EnemyAttack,
        PlayerAttack,
        Empty,
        UI1,
        UI2,
        UI3
    }

    public enum Tag
    {
        Player,
        Enemy,
        Map,
        Organ,
        Weapon,
        PlayerAttack,
        Bullet,
        DropOrgan,
        Pet,
        Scene_DropOrgan,
        Scene_Scene_Boom,
        SpeedUpBelt,
        SpeedCutBelt,
        ElasticWall,
        ElasticTrap,
        PlaneWall,
        PlayerKui,
        BigHp,
        SmallHp,
        BigPower,
        SmallPower
    }

    public enum RoomType
    {
        /// <summary>
        /// The only member with an explicit value, so casting FreeMode to int gives 2.
        /// </summary>
        FreeMode = 2    //自由模式(乱斗)
    }

    public static int getLayerID(string layerName)
    {
        // Unity returns -1 for a layer name that is not defined in the project.
        return LayerMask.NameToLayer(layerName);
    }

    public static string myUid = "tester";
    public static string gameVer = "1.0";
    public static string gameCid = "10051";
    public static string gameUid = "18";
    public static string merchant = "cm";
}
