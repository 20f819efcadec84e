/// <summary>
/// 存档提交结果 code【0:增加成功 1：参数不合法 2：系统错误】
/// </summary>
public enum ArchiveState
{
    ARCHIVE_OK = 0,
    ARCHIVE_NOTOFF = 1,
    ARCHIVE_SERVEROFF = 2,
}
