using System.Collections.Generic;
using System.Windows.Forms;
using AddIn.Core;

namespace AddIn.Gui
{
    /// <summary>
    /// The shell's UI service; it holds the context menus by name.
    /// </summary>
    public class UiService : ServiceBase
    {
        private readonly Dictionary<string, ContextMenuStrip> _contextMenuStrips = new Dictionary<string, ContextMenuStrip>();

        /// <summary>
        /// Puts the menu under the name, in place of one already there.
        /// </summary>
        public void SetContextMenuStrip(string name, ContextMenuStrip contextMenuStrip)
        {
            _contextMenuStrips[name] = contextMenuStrip;
        }

        /// <summary>
        /// Null when no menu is held under the name; fromWindow, true from the windows, changes nothing.
        /// </summary>
        public ContextMenuStrip GetContextMenuStrip(string name, bool fromWindow)
        {
            ContextMenuStrip contextMenuStrip;
            _contextMenuStrips.TryGetValue(name, out contextMenuStrip);
            return contextMenuStrip;
        }
    }
}
