/*
 * Exposes a PluginRibbonTab through MEF: the Export attribute publishes this field's instance
 * under the RibbonTab contract, so a composition container can import it.
 */
using PluginInterface;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PluginSample
{
    public class PluginTabExporter
    {
        /// <summary>
        /// リボンタブを登録(複数登録可)する事が可能。
        /// PluginRibbonTabはPluginRibbonTab.cs内に実装
        /// </summary>
        [Export(typeof(System.Windows.Controls.Ribbon.RibbonTab))]
        public PluginRibbonTab plugTab = new PluginRibbonTab();
    }
}
