/*
 * Lists a program's sections whose SRC is "m" or "c" and whose Status is not "d", and a
 * double-click moves the active code editor to the chosen section. The program comes from the main
 * window's Tag. If the Tag holds no PackageKey, the grid stays empty and the title keeps its
 * default. The double-click does nothing unless the active document is a CodeViewModel whose UI is
 * a CodeEditorMainWindow.
 */
using SpecDesigner.CodeEditWindow.View;
using SpecDesigner.Infrastructure;
using SpecDesigner.Infrastructure.Model;
using SpecDesigner.ViewModels;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SpecDesigner
{
    /// <summary>
    /// SectionUncitedListWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SectionUncitedListWindow : Window
    {
        public SectionUncitedListWindow()
        {
            this.InitializeComponent();

            PackageKey key = Application.Current.MainWindow.Tag as PackageKey;
            if (null == key)
            {
                return;
            }
            // If the resource is missing or not a string, the as cast yields null and Format
            // leaves an empty slot before the bracketed program.
            this.Title = string.Format("{0} [{1}]", Application.Current.FindResource("menu_ShowProgramSectionUncited") as string, key.Program);
            SettingManager.Get().SaveSetting(key);

            // The LINQ query is deferred, so the filter runs each time the grid enumerates the
            // DataContext.
            var sections = from section in ResourceController
                                 .GetInstance()
                                 .GetProgramInfo(key).Sections
                           where (((section.SRC == "m") || (section.SRC == "c")) && (section.Status != "d"))
                           select section;

            this.DataContext = sections;
        }

        private void dataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            var item = this.dataGrid.SelectedItem as SectionModel;
            if (item == null)
            {
                return;
            }

            CodeEditorMainWindow win = (EditorWorkspace.This.ActiveDocument as CodeViewModel)?.UI as CodeEditorMainWindow;
            if (null == win)
            {
                return;
            }
            win.SectionFocus(item.ID);
            // Setting DialogResult closes the window, and WPF accepts it only for a window opened
            // with ShowDialog.
            this.DialogResult = false;
        }

        #region IDispose

        public void Dispose()
        {
            this.DataContext = null;
        }
        #endregion
    }
}
