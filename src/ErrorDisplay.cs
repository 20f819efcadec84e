/// <summary>
/// 错误信息显示开关
/// </summary>
public class ErrorDisplay
{
    public static ErrorDisplay instance = new ErrorDisplay();
    public bool Log;
}
