/*
 * Lists a program's add points whose CiteSetting is No and whose Status is neither DELETE nor
 * AddDelete, and a double-click focuses the chosen one in the active code editor. The key flow
 * matches the section list: the PackageKey comes from the main window's Tag. If there is none, the
 * window returns early with an empty grid and its default title. Here the editor is asked to focus
 * by add point ID, not by section.
 */
using System.Windows;
using System.Windows.Input;

using SpecDesigner.CodeEditWindow.View;
using SpecDesigner.Infrastructure;
using SpecDesigner.Infrastructure.Model;
using SpecDesigner.ViewModels;
using SpecDesignerCommon;
using System.Linq;

namespace SpecDesigner
{
    /// <summary>
    /// UncitedListWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UncitedListWindow : Window
    {
        public UncitedListWindow()
        {
            this.InitializeComponent();

            PackageKey key = Application.Current.MainWindow.Tag as PackageKey;
            if (null == key)
            {
                return;
            }
            this.Title = string.Format("{0} [{1}]", Application.Current.FindResource("menu_ShowProgramUncited") as string, key.Program);
            SettingManager.Get().SaveSetting(key);

            // Deferred query: nothing is filtered until the data grid binds and enumerates it, and
            // it reads the AddPoints list as it is at that moment.
            var addpoints = from ap in ResourceController
                                 .GetInstance()
                                 .GetProgramInfo(key).AddPoints
                            where ((ap.CiteSetting == YesNo.No) && 
                                   (ap.Status != Status.DELETE) && 
                                   (ap.Status != Status.AddDelete))
                            select ap;

            this.DataContext = addpoints;
        }
        
        private void dataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Marked handled first, so the double-click does not bubble up even when no row is
            // selected or no editor is found.
            e.Handled = true;
            var item = this.dataGrid.SelectedItem as AddPointModel;
            if (item == null)
            {
                return;
            }

            // The cast yields null when the active document is not a CodeViewModel; win is then null
            // too.
            CodeEditorMainWindow win = (EditorWorkspace.This.ActiveDocument as CodeViewModel)?.UI as CodeEditorMainWindow;
            if (null == win)
            {
                return;
            }
            win.Focus(item.ID);
            // Closing through DialogResult needs the window to have been opened with ShowDialog;
            // false is returned to the caller.
            this.DialogResult = false;
        }


        #region IDispose

        /// <summary>
        /// Clearing the DataContext drops the binding to the query and the program data it
        /// references.
        /// </summary>
        public void Dispose()
        {
            this.DataContext = null;
        }
        #endregion
    }
}
