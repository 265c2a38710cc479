using System.Windows;

using SpecDesigner.Infrastructure;

namespace SpecDesigner.CodeEditWindow.View
{
    /// <summary>
    /// CodeEditorMainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CodeEditorMainWindow : Window
    {
        /// <summary>
        /// Shows the code of the program that key names; the list windows find that key in Tag.
        /// With no key the editor stays empty.
        /// </summary>
        public CodeEditorMainWindow(PackageKey key)
        {
            this.InitializeComponent();

            this.Tag = key;
            if (null == key)
            {
                return;
            }
            this.editor.Text = ResourceController.GetInstance().GetProgramInfo(key).Code;
        }

        private void menuUncited_Click(object sender, RoutedEventArgs e)
        {
            new UncitedListWindow { Owner = this }.ShowDialog();
        }

        private void menuSectionUncited_Click(object sender, RoutedEventArgs e)
        {
            new SectionUncitedListWindow { Owner = this }.ShowDialog();
        }

        /// <summary>
        /// Moves the editor to the add point id.
        /// </summary>
        public void Focus(string id)
        {
            this.MoveTo(id);
        }

        /// <summary>
        /// Moves the editor to the section id.
        /// </summary>
        public void SectionFocus(string id)
        {
            this.MoveTo(id);
        }

        /// <summary>
        /// Selects the first place of id in the code and scrolls to its line; an id not found
        /// leaves the editor as it is.
        /// </summary>
        private void MoveTo(string id)
        {
            int index = this.editor.Text.IndexOf(id);
            if (index < 0)
            {
                return;
            }
            this.editor.Select(index, id.Length);
            this.editor.ScrollToLine(this.editor.GetLineIndexFromCharacterIndex(index));
            this.editor.Focus();
        }
    }
}
