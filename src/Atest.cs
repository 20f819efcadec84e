/// <summary>
/// 测试json用的类
/// </summary>
public class Atest {
    public string a = "abc";
    public int b = 123;
    public int c = 4567;
    public bool abc = true;
    public int[] aArray = { 0, 1, 2, 3 };
    public string[] bArray = { "a", "b", "c" };
    public t2 t2 = new t2();
    /// <summary>
    /// t2Array stays null until init runs; init then replaces it with two fresh t2 objects,
    /// discarding any earlier array.
    /// </summary>
    public t2[] t2Array;

    public void init()
    {
        t2Array=new t2[2];
        for (int i = 0; i < 2; i++)
        {
            t2Array[i] = new t2();
        }

    }
}

public class t2 {
    /// <summary>
    /// a starts empty rather than null.
    /// </summary>
    public string a = string.Empty;
    public int b;
}
