/// <summary>
/// 角色技能接口(MyRole)
/// </summary>
public interface IRoleSkill
{
}
