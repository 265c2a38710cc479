namespace SpecDesignerCommon
{
    /// <summary>
    /// 狀態: NORMAL is neither deleted nor added-then-deleted
    /// </summary>
    public enum Status
    {
        NORMAL,
        DELETE,
        AddDelete
    }
}
