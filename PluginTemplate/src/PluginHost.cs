/*
 * Exposes one PluginRibbonTab instance to MEF composition under the RibbonTab contract type.
 */
using System.Windows.Controls.Ribbon;
using System.ComponentModel.Composition;

namespace PluginTemplate
{
    public class PluginHost
    {
        [Export(typeof(RibbonTab))]
        public PluginRibbonTab plugTab = new PluginRibbonTab();
    }
}
