/*
 * Exposes one PluginRibbonTab instance to MEF composition as a RibbonTab export.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls.Ribbon;

namespace PluginIronPython
{
    public class PluginTabHolder
    {
        [Export(typeof(RibbonTab))]
        public PluginRibbonTab plugTab = new PluginRibbonTab();
    }

}
