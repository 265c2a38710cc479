using System.Windows;
using System.Windows.Controls;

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
