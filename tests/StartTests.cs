using System;
using System.Collections;
using System.Windows.Forms;
using AddIn.Core;
using AddIn.Gui;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace AddIn.Tests
{
    public class StartTests
    {
        /// <summary>
        /// The start runs in a domain of its own, so its UI service stays out of AppFrame's
        /// collection here.
        /// </summary>
        [Fact]
        public void StartShowsBothWindowsWithTheCloseMenusItRegistered()
        {
            AppDomain domain = AppDomain.CreateDomain("Start", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(RunStart);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void RunStart()
        {
            Timer timer = new Timer();
            timer.Tick += delegate
            {
                timer.Stop();
                Form[] forms = new Form[Application.OpenForms.Count];
                ((ICollection)Application.OpenForms).CopyTo(forms, 0);
                Assert.Equal(3, forms.Length);
                foreach (Form form in forms)
                {
                    DockContent window = form as DockContent;
                    if (window != null)
                    {
                        Assert.Equal(window is DocFormBase ? DockState.Document : DockState.DockLeft, window.DockState);
                        ToolStripItemCollection items = window.TabPageContextMenuStrip.Items;
                        Assert.Equal("Close", items[0].Text);
                        items[0].PerformClick();
                        Assert.True(window.IsDisposed);
                    }
                }
                Application.Exit();
            };
            timer.Start();
            Program.Main();
        }
    }
}
