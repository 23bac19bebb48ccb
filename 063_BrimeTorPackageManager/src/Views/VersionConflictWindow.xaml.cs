/*
 * Modal window showing a message the caller builds piece by piece and dismisses with OK. AddLine
 * appends a run of text, bold if asked, to the single text block without any break, so the caller
 * calls AddNewLine between lines. Nothing is cleared, so text keeps accumulating across calls
 * until the window closes.
 */
namespace BrimeTor.PackageManager.Views
{
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Baml2006;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    using BrimeTor.Common.CSharp.Utilities;
    using UnifiedUI.Controls;

    public partial class VersionConflictWindow : UUIModal
    {
        public VersionConflictWindow()
        {
            this.InitializeComponent();
        }

        public void AddLine(string line, bool bold = false)
        {
            if (bold)
                this.textBlock.Inlines.Add(new Bold(new Run(line)));
            else
                this.textBlock.Inlines.Add(new Run(line));
        }

        public void AddNewLine()
        {
            this.textBlock.Inlines.Add(new LineBreak());
        }

        private void ButtonOk_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
