// Stand-in for the theme package DockPanelSuite.ThemeVS2015, not served here. No renderer: the core
// package's default painters and an empty palette, so that the panel shows its contents.
using System.Drawing;
using System.Reflection;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class VS2015LightTheme : ThemeBase, IPaletteFactory, DockPanelExtender.IAutoHideStripFactory
    {
        public VS2015LightTheme()
        {
            ColorPalette = new DockPanelColorPalette(this);
            using (DockPanel defaults = new DockPanel())
            {
                foreach (PropertyInfo factory in typeof(DockPanelExtender).GetProperties())
                {
                    factory.SetValue(Extender, factory.GetValue(defaults.Theme.Extender));
                }
            }
            // Under Mono the default auto-hide strip lies over the side panes and hides them.
            Extender.AutoHideStripFactory = this;
        }

        void IPaletteFactory.Initialize(DockPanelColorPalette palette)
        {
        }

        AutoHideStripBase DockPanelExtender.IAutoHideStripFactory.CreateAutoHideStrip(DockPanel panel)
        {
            return new HiddenAutoHideStrip(panel);
        }

        /// <summary>
        /// An auto-hide strip that never shows.
        /// </summary>
        private class HiddenAutoHideStrip : AutoHideStripBase
        {
            public HiddenAutoHideStrip(DockPanel panel) : base(panel)
            {
                Visible = false;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                return Rectangle.Empty;
            }

            protected override IDockContent HitTest(Point point)
            {
                return null;
            }

            protected override int MeasureHeight()
            {
                return 0;
            }
        }
    }
}
