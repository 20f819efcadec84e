/// <summary>
/// Pairs a task's progress value with its claim flag as plain integers.
/// </summary>
public class renwuBean {
    public int jindu;
    public int lingqu;
}
