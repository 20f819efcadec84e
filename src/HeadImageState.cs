/// <summary>
/// 上传头像状态 0正在审核 1审核成功 2审核失败
/// </summary>
public class HeadImageState
{
    public string iuid;
    public int state;
    public HeadImageState(string iuid, int state)
    {
        this.iuid = iuid;
        this.state = state;
    }
}
