using System;
using System.Windows.Forms;
using AddIn.Core;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AddIn.Tests
{
    public class BaseWindowTests
    {
        /// <summary>
        /// Shows the form filled by a DockPanel with the stand-in theme.
        /// </summary>
        private static DockPanel ShowPanel(Form form)
        {
            DockPanel panel = new DockPanel();
            panel.Dock = DockStyle.Fill;
            panel.Theme = new VS2015LightTheme();
            form.Controls.Add(panel);
            form.Show();
            return panel;
        }

        [Fact]
        public void DocFormBaseOpensOnlyAmongDocuments()
        {
            using (Form form = new Form())
            {
                DockPanel panel = ShowPanel(form);
                DocFormBase doc = new DocFormBase();
                doc.Show(panel, DockState.Document);
                Assert.Equal(DockState.Document, doc.DockState);
                Assert.Throws<InvalidOperationException>(() => doc.Show(panel, DockState.DockLeft));
                Assert.Throws<InvalidOperationException>(() => doc.Show(panel, DockState.Float));
            }
        }

        [Fact]
        public void ToolWinBaseDocksAtSidesAndFloatsButNeverAmongDocuments()
        {
            using (Form form = new Form())
            {
                DockPanel panel = ShowPanel(form);
                ToolWinBase tool = new ToolWinBase();
                tool.Show(panel, DockState.DockLeft);
                Assert.Equal(DockState.DockLeft, tool.DockState);
                tool.Show(panel, DockState.Float);
                Assert.Equal(DockState.Float, tool.DockState);
                Assert.Throws<InvalidOperationException>(() => tool.Show(panel, DockState.Document));
            }
        }
    }
}
