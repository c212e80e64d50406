namespace CoolBlack
{
    /// <summary>
    /// 列表项的显示状态
    /// </summary>
    internal enum ItemStates
    {
        Normal,
        Hover,
        Selected,
        Playing,
        Pause
    }
}
