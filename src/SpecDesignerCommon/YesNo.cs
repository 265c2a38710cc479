namespace SpecDesignerCommon
{
    /// <summary>
    /// 是否
    /// </summary>
    public enum YesNo
    {
        Yes,
        No
    }
}
