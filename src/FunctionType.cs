/// <summary>
/// Implicit values 0 to 4; reordering entries shifts every later number.
/// </summary>
public enum FunctionType
{
    exp, //经验
    reputation, //派系经验
    reputationGroup, //派系组经验
    currency, //币种经验
    quest, //任务进度
};
