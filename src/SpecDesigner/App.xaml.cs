using System.Windows;

using SpecDesigner.CodeEditWindow.View;
using SpecDesigner.Infrastructure;
using SpecDesigner.ViewModels;

namespace SpecDesigner
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Opens the program named by the first argument (none: no program) in the main window.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            PackageKey key = (e.Args.Length > 0) ? new PackageKey { Program = e.Args[0] } : null;
            CodeEditorMainWindow win = new CodeEditorMainWindow(key);
            EditorWorkspace.This.ActiveDocument = new CodeViewModel { UI = win };
            win.Show();
        }
    }
}
