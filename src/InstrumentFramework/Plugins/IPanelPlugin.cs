using System.Windows;

namespace NationalInstruments.InstrumentFramework.Plugins
{
    /// <summary>
    /// The callback delegate to get updated configuration information.
    /// </summary>
    /// <param name="editTimeConfiguration">The edit-time configuration.</param>
    /// <param name="runTimeConfiguration">The run-time configuration.</param>
    public delegate void UpdateConfigurationDelegate(string editTimeConfiguration, string runTimeConfiguration);

    /// <summary>
    /// Interface for plugins of type Panel.
    /// </summary>
    public interface IPanelPlugin
    {
        /// <summary>
        /// Gets the panel content.
        /// </summary>
        FrameworkElement PanelContent { get; }

        /// <summary>
        /// The method is called when the plugin is shutting down.
        /// </summary>
        void Shutdown();
    }
}
