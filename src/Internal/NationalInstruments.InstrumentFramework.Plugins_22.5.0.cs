/*
 * Declares assembly identity constants and a panel plugin contract. ExportPanelPluginAttribute
 * exports a class under the IPanelPluginFactory contract and carries its name, group, panel type
 * and supported presentations as metadata. The factory's CreatePlugin takes a PluginSession and
 * returns a PanelPlugin. That plugin keeps the session and supplies its content as a
 * FrameworkElement. The session exposes configuration strings, paths, selected sites and a running
 * flag, and its virtual hooks default to already completed tasks.
 */
namespace NationalInstruments.Internal
{
    /// <summary>
    /// These are const fields, so their values are copied into any assembly that compiles against
    /// them, rather than being read at run time.
    /// </summary>
    internal class NIAssemblyInfo
    {
        public const string Version = "23.0.0.0";
        public const string ReadableFileVersion = "23.3.0f848";
        public const string FileVersion = "23.3.0.50000";
        public const string ProductVersion = "2023 Q2";
        public const int FileBuildYear = 2023;
    }
}
namespace NationalInstruments.InstrumentFramework.Plugins
{
    /// <summary>
    /// MetadataAttribute makes MEF publish this attribute's public properties as metadata on the
    /// export it declares.
    /// </summary>
    [global::System.ComponentModel.Composition.MetadataAttributeAttribute()]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportPanelPluginAttribute : global::System.ComponentModel.Composition.ExportAttribute, NationalInstruments.InstrumentFramework.Plugins.IPanelPluginInformation
    {
        public const string DefaultGroupName = "";
        public const string DefaultPanelType = "";
        /// <summary>
        /// The base call exports the decorated class under the IPanelPluginFactory contract, so
        /// that class is expected to implement that interface.
        /// </summary>
        public ExportPanelPluginAttribute(string displayName, string uniqueName, string groupName, string panelType, NationalInstruments.InstrumentFramework.Plugins.PanelPresentation supportedPresentations) : base(typeof(NationalInstruments.InstrumentFramework.Plugins.IPanelPluginFactory))
        {
            this.DisplayName = displayName;
            this.UniqueName = uniqueName;
            this.GroupName = groupName;
            this.PanelType = panelType;
            this.SupportedPresentations = supportedPresentations;
        }
        public string DisplayName { get; }
        public NationalInstruments.InstrumentFramework.Plugins.PanelPresentation SupportedPresentations { get; }
        public string UniqueName { get; }
        public string GroupName { get; }
        public string PanelType { get; }
        /// <summary>
        /// The XOR hash throws if any of the four strings is null. It also ignores which field
        /// holds which value, so DisplayName "a" with UniqueName "b" hashes the same as the swap.
        /// </summary>
        public override int GetHashCode()
        {
            return DisplayName.GetHashCode() ^ UniqueName.GetHashCode() ^ GroupName.GetHashCode() ^ PanelType.GetHashCode() ^ SupportedPresentations.GetHashCode();
        }
        /// <summary>
        /// This compares the same five properties that GetHashCode uses, so equal attributes hash
        /// alike. Because the class is sealed, the as cast succeeds only for this exact type.
        /// </summary>
        public override bool Equals(object obj)
        {
            ExportPanelPluginAttribute other = obj as ExportPanelPluginAttribute;
            if (other is null)
            {
                return false;
            }
            return DisplayName == other.DisplayName && UniqueName == other.UniqueName && GroupName == other.GroupName && PanelType == other.PanelType && SupportedPresentations == other.SupportedPresentations;
        }
    }
    [global::NationalInstruments.Core.StableApiAttribute()]
    public abstract class PanelPlugin
    {
        /// <summary>
        /// Set once in the constructor, so a plugin stays tied to the session it was created with.
        /// </summary>
        public global::NationalInstruments.InstrumentFramework.Plugins.PluginSession PluginSession { get; }
        protected PanelPlugin(NationalInstruments.InstrumentFramework.Plugins.PluginSession pluginSession)
        {
            this.PluginSession = pluginSession;
        }
        public abstract global::System.Windows.FrameworkElement PanelContent { get; }
        /// <summary>
        /// Each hook below is a no-op by default, so subclasses override only the notifications
        /// they need.
        /// </summary>
        public virtual global::System.Threading.Tasks.Task ShutdownAsync(global::System.Threading.CancellationToken cancellationToken)
        {
            return global::System.Threading.Tasks.Task.CompletedTask;
        }
        public virtual global::System.Threading.Tasks.Task OnDocumentSavingAsync(string documentPath)
        {
            return global::System.Threading.Tasks.Task.CompletedTask;
        }
        public virtual global::System.Threading.Tasks.Task OnDocumentSavedAsync(string documentPath)
        {
            return global::System.Threading.Tasks.Task.CompletedTask;
        }
        public virtual global::System.Threading.Tasks.Task OnProjectSavedAsync(string projectPath)
        {
            return global::System.Threading.Tasks.Task.CompletedTask;
        }
        public virtual global::System.Threading.Tasks.Task OnActivePinMapChangedAsync(string activePinMapPath)
        {
            return global::System.Threading.Tasks.Task.CompletedTask;
        }
        public virtual global::System.Threading.Tasks.Task OnPinMapSiteSelectionChangedAsync(global::System.Collections.Generic.IEnumerable<int> selectedSites)
        {
            return global::System.Threading.Tasks.Task.CompletedTask;
        }
        public virtual global::System.Threading.Tasks.Task OnStopAllOutputsAsync()
        {
            return global::System.Threading.Tasks.Task.CompletedTask;
        }
    }
    [global::NationalInstruments.Core.StableApiAttribute()]
    public abstract class PluginSession
    {
        /// <summary>
        /// Both configuration strings are settable, so a plugin can write its state back into the
        /// session.
        /// </summary>
        public abstract string RunTimeConfiguration { get; set; }
        public abstract string EditTimeConfiguration { get; set; }
        public abstract void MarkDocumentDirty();
        public abstract global::NationalInstruments.InstrumentFramework.Plugins.PanelPresentation RequestedPresentation { get; }
        public abstract string DocumentPath { get; }
        public abstract string ProjectPath { get; }
        public abstract string ActivePinMapPath { get; }
        public abstract global::System.Collections.Generic.IEnumerable<int> SelectedSites { get; }
        /// <summary>
        /// Unlike the paths and sites, this flag can also be set through the session.
        /// </summary>
        public abstract bool IsRunning { get; set; }
    }
    [global::NationalInstruments.Core.StableApiAttribute()]
    public interface IPanelPluginFactory
    {
        /// <summary>
        /// Receives the session that the new PanelPlugin stores in its PluginSession property.
        /// </summary>
        NationalInstruments.InstrumentFramework.Plugins.PanelPlugin CreatePlugin(NationalInstruments.InstrumentFramework.Plugins.PluginSession pluginSession);
    }
    public interface IPanelPluginInformation
    {
        string DisplayName { get; }
        string UniqueName { get; }
        /// <summary>
        /// When an export leaves this metadata key out, an MEF metadata view uses this empty
        /// string, which matches DefaultGroupName.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute("")]
        string GroupName { get; }
        [global::System.ComponentModel.DefaultValueAttribute("")]
        string PanelType { get; }
        global::NationalInstruments.InstrumentFramework.Plugins.PanelPresentation SupportedPresentations { get; }
    }
    /// <summary>
    /// Flags allows values to be combined: ConfigurationWithVisualization | ConfigurationOnly gives
    /// 3, meaning both presentations, and None (0) means neither.
    /// </summary>
    [global::System.FlagsAttribute()]
    public enum PanelPresentation
    {
        None = 0,
        ConfigurationWithVisualization = 1,
        ConfigurationOnly = 2,
    }
}
