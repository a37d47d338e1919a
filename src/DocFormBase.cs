/*
 * A dockable window limited to the document area that, when loaded, fetches two context menus from
 * the application's UI service. OnLoad looks the service up in AppFrame's service collection,
 * calls its GetContextMenuStrip method by reflection for the client area and for the caption, and
 * attaches the caption menu to the document tab. The two properties return null before OnLoad runs
 * or when a lookup fails.
 */
using System;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;

namespace AddIn.Core
{
    public class DocFormBase : DockContent
    {
        public DocFormBase()
        {
            this.SuspendLayout();
            //
            //DocFormBase
            //
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.Font = new Font("宋体", 9f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 134);
            this.Name = "DocFormBase";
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
            // Any exception raised here is swallowed, so the window still loads, just without its
            // menus.
            try
            {
                ServiceCollection srvCollection = AppFrame.GetServiceCollection();
                ServiceBase srvUi = srvCollection.GetService("AddIn.Gui.UiService");
                Type serviceType = srvUi.GetType();
                if (srvUi != null)
                {
                    Type windowType = this.GetType();
                    // The key is the runtime type's full name plus the area's string form, so each
                    // subclass gets menus registered under its own type name rather than
                    // DocFormBase's.
                    _contextMenuStripClient = serviceType.InvokeMember("GetContextMenuStrip", System.Reflection.BindingFlags.InvokeMethod
                        | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null,
                        srvUi, new object[] { windowType.FullName + ContextMenuArea.Client.ToString(), true }) as ContextMenuStrip;

                    _contextMenuStripCaption = serviceType.InvokeMember("GetContextMenuStrip", System.Reflection.BindingFlags.InvokeMethod
                    | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null,
                    srvUi, new object[] { windowType.FullName + ContextMenuArea.Caption.ToString(), true }) as ContextMenuStrip;
                    
                    // Only the caption menu is attached to the tab; the client menu is just stored
                    // for the ContextMenuStripClient property.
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

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
        }
    }
}
