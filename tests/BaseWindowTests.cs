/*
 * Shows DocFormBase and ToolWinBase in a docking panel on a live form to check the dock states
 * each accepts, that they take their context menus from the UiService in AppFrame by their type's
 * full name, and that Program.Main shows both windows with working Close menus. Tests run one at a
 * time because AppFrame holds a single static service collection, and a UiService one test
 * registers stays there.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using AddIn.Core;
using AddIn.Gui;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AddIn.Tests
{
    public class BaseWindowTests
    {
        /// <summary>
        /// Returns a filling panel on a shown form; each test disposes the form through using, and
        /// the panel with it.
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
                // Once among the documents, showing it at a side or floating must throw
                // InvalidOperationException.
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

        /// <summary>
        /// Subclasses give fresh full names, so menus held for them never match a plain
        /// DocFormBase.
        /// </summary>
        private class MenuDoc : DocFormBase
        {
        }

        private class MenuTool : ToolWinBase
        {
        }

        [Fact]
        public void WindowsLoadTheMenusHeldUnderTheirOwnTypeName()
        {
            using (Form form = new Form())
            {
                DockPanel panel = ShowPanel(form);
                // No test in this domain holds menus under DocFormBase's own name, so both menus
                // stay null whether or not a service is registered.
                DocFormBase withoutService = new DocFormBase();
                withoutService.Show(panel, DockState.Document);
                Assert.Null(withoutService.ContextMenuStripClient);
                Assert.Null(withoutService.ContextMenuStripCaption);

                UiService uiService = new UiService();
                ContextMenuStrip client = new ContextMenuStrip();
                ContextMenuStrip caption = new ContextMenuStrip();
                // Keys are the full name plus a ContextMenuArea member name; both types share the
                // same two strips.
                foreach (Type type in new Type[] { typeof(MenuDoc), typeof(MenuTool) })
                {
                    uiService.SetContextMenuStrip(type.FullName + "Client", client);
                    uiService.SetContextMenuStrip(type.FullName + "Caption", caption);
                }
                AppFrame.GetServiceCollection().AddService(uiService);

                MenuDoc doc = new MenuDoc();
                doc.Show(panel, DockState.Document);
                Assert.Same(client, doc.ContextMenuStripClient);
                Assert.Same(caption, doc.ContextMenuStripCaption);
                // The caption menu is expected to serve as the tab menu too.
                Assert.Same(caption, doc.TabPageContextMenuStrip);
                MenuTool tool = new MenuTool();
                tool.Show(panel, DockState.DockLeft);
                Assert.Same(client, tool.ContextMenuStripClient);
                Assert.Same(caption, tool.ContextMenuStripCaption);
                Assert.Same(caption, tool.TabPageContextMenuStrip);

                DocFormBase withoutMenus = new DocFormBase();
                withoutMenus.Show(panel, DockState.Document);
                Assert.Null(withoutMenus.ContextMenuStripCaption);
                Assert.Null(withoutMenus.TabPageContextMenuStrip);
            }
        }

        /// <summary>
        /// The start runs in a domain of its own, so its UI service stays out of AppFrame here.
        /// </summary>
        [Fact]
        public void StartShowsBothWindowsWithTheCloseMenusItRegistered()
        {
            // Same setup information lets the new domain load these assemblies; the UiService that
            // Main adds lands in that domain's AppFrame and goes when the domain is unloaded.
            AppDomain domain = AppDomain.CreateDomain("Start", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(RunStart);
            AppDomain.Unload(domain);
        }

        private static void RunStart()
        {
            // A Forms timer ticks on the UI thread only once Application.Run is pumping messages,
            // so the checks run after Main has shown its windows; stopping it first makes them run
            // once.
            Timer timer = new Timer();
            timer.Tick += delegate
            {
                timer.Stop();
                // The forms are copied because closing a window takes it out of OpenForms during
                // the loop; three means the main form and the two windows.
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
                // Ends Application.Run, so Main and then DoCallBack return.
                Application.Exit();
            };
            timer.Start();
            Program.Main();
        }
    }
}
