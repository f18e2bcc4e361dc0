/// <summary>
/// 桌子解锁按钮光效
/// </summary>
public class EffectTableUnlock : EffectMapLevelUp
{
    public void showEffect()
    {
        showEffect(0);
    }
}
