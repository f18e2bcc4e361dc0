/// <summary>
/// Values are implicit 0, 1, 2; reordering entries changes stored numbers.
/// </summary>
public enum ConditionType
{
    roleLevel, //角色等级
    reputation, //派系声望
    quest, //任务状态
};
