/*
 * A dockable tool window that may float or dock to any edge but not the document area, and that
 * loads its context menus the same way document windows do. On load it takes the UI service from
 * AppFrame's service collection, calls the service's public GetContextMenuStrip method by
 * reflection for the client and caption areas, and uses the caption menu as the tab menu. Both
 * menus stay null until loading completes.
 */
using System;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;

namespace AddIn.Core
{
    public class ToolWinBase : DockContent
    {
        public ToolWinBase()
        {
            this.SuspendLayout();
            //
            //ToolWinBase
            //
            this.ClientSize = new System.Drawing.Size(292, 266);
            // Leaving Document out of DockAreas keeps tool windows out of the central tabbed area.
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight
                | DockAreas.DockTop | DockAreas.DockBottom;
            this.Font = new Font("宋体", 9f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 134);
            this.Name = "ToolWinBase";
            this.ResumeLayout(false);
        }

        private ContextMenuStrip _contextMenuStripClient;
        private ContextMenuStrip _contextMenuStripCaption;

        public ContextMenuStrip ContextMenuStripCaption
        {
            get { return _contextMenuStripCaption; }
        }

        public ContextMenuStrip ContextMenuStripClient
        {
            get { return _contextMenuStripClient; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                ServiceCollection srvCollection = AppFrame.GetServiceCollection();
                ServiceBase srvUi = srvCollection.GetService("AddIn.Gui.UiService");
                Type serviceType = srvUi.GetType();
                if (srvUi != null)
                {
                    Type windowType = this.GetType();
                    // Because the key starts with GetType().FullName, a derived tool window looks
                    // up menus under its own type name, not ToolWinBase.
                    _contextMenuStripClient = serviceType.InvokeMember("GetContextMenuStrip", System.Reflection.BindingFlags.InvokeMethod
                        | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null,
                        srvUi, new object[] { windowType.FullName + ContextMenuArea.Client.ToString(), true }) as ContextMenuStrip;

                    _contextMenuStripCaption = serviceType.InvokeMember("GetContextMenuStrip", System.Reflection.BindingFlags.InvokeMethod
                    | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null,
                    srvUi, new object[] { windowType.FullName + ContextMenuArea.Caption.ToString(), true }) as ContextMenuStrip;

                    // A missing caption menu leaves the tab's existing context menu in place.
                    if (_contextMenuStripCaption != null)
                    {
                        this.TabPageContextMenuStrip = _contextMenuStripCaption;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
