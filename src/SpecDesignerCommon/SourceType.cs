namespace SpecDesignerCommon
{
    /// <summary>
    /// 文件類型
    /// </summary>
    public enum SourceType
    {
        FORM,
        CODE
    }
}
