/*
 * Builds a document and a tool window, gives each a caption menu whose Close item closes it,
 * registers those menus through a UiService in AppFrame, then docks both windows in a panel and
 * runs the message loop.
 */
using System;
using System.Windows.Forms;
using AddIn.Core;
using WeifenLuo.WinFormsUI.Docking;

namespace AddIn.Gui
{
    /// <summary>
    /// The start: a shell window with one document and one tool pane.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            DocFormBase document = new DocFormBase();
            document.Text = "Document";
            ToolWinBase toolWindow = new ToolWinBase();
            toolWindow.Text = "Tools";

            UiService uiService = new UiService();
            // Each pass gets its own window variable, so each Close delegate closes the window it
            // was built for.
            foreach (DockContent window in new DockContent[] { document, toolWindow })
            {
                ContextMenuStrip caption = new ContextMenuStrip();
                caption.Items.Add("Close", null, delegate { window.Close(); });
                // Concatenating the enum yields its member name, so the key is the window type's
                // full name followed by Caption.
                uiService.SetContextMenuStrip(window.GetType().FullName + ContextMenuArea.Caption, caption);
            }
            AppFrame.GetServiceCollection().AddService(uiService);

            Form mainForm = new Form();
            mainForm.Text = "AddIn";
            DockPanel dockPanel = new DockPanel();
            dockPanel.Dock = DockStyle.Fill;
            dockPanel.Theme = new VS2015LightTheme();
            mainForm.Controls.Add(dockPanel);
            document.Show(dockPanel, DockState.Document);
            toolWindow.Show(dockPanel, DockState.DockLeft);
            Application.Run(mainForm);
        }
    }
}
