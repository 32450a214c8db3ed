/*
 * Checks the plug-in contract through MEF and direct calls. Factories declared three ways (the
 * panel attribute, the export attribute, and a bare Export with ExportMetadata) are each found
 * through a one-type catalog. A static counter shared by every factory shows whether reading
 * metadata constructs one. The two attribute types are compared to pin down which fields their
 * equality uses, and the default notifications are checked to finish without being awaited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Xunit;

namespace NationalInstruments.InstrumentFramework.Plugins.Tests
{
    /// <summary>
    /// Minimal session: fixed paths and one selected site, MarkDocumentDirty does nothing, and both
    /// configurations start as null.
    /// </summary>
    public class TestSession : PluginSession
    {
        public override string RunTimeConfiguration { get; set; }
        public override string EditTimeConfiguration { get; set; }
        public override void MarkDocumentDirty() { }
        public override PanelPresentation RequestedPresentation => PanelPresentation.ConfigurationOnly;
        public override string DocumentPath => "Document";
        public override string ProjectPath => "Project";
        public override string ActivePinMapPath => "PinMap";
        public override IEnumerable<int> SelectedSites => new[] { 1 };
        public override bool IsRunning { get; set; }
    }

    public class TestPlugin : PanelPlugin
    {
        public TestPlugin(PluginSession pluginSession) : base(pluginSession) { }
        public override FrameworkElement PanelContent => null;
        public IEnumerable<int> Sites { get; private set; }
        /// <summary>
        /// Records the argument and then defers to the base method, so the test sees both the
        /// argument and the base task's completion.
        /// </summary>
        public override Task OnPinMapSiteSelectionChangedAsync(IEnumerable<int> selectedSites)
        {
            Sites = selectedSites;
            return base.OnPinMapSiteSelectionChangedAsync(selectedSites);
        }
    }

    public class TestFactory : IPanelPluginFactory
    {
        /// <summary>
        /// Shared by every factory subclass and every test, so tests compare before and after
        /// values rather than absolute counts.
        /// </summary>
        public static int Created;
        public TestFactory() { Created++; }
        public PanelPlugin CreatePlugin(PluginSession pluginSession) => new TestPlugin(pluginSession);
    }

    [PanelPlugin("Panel", "panel-1", "Group", "Type", PanelPresentation.ConfigurationOnly)]
    public class PanelFactory : TestFactory { }

    [ExportPanelPlugin("Export", "export-1", "Group", "Type", PanelPresentation.ConfigurationWithVisualization)]
    public class ExportFactory : TestFactory { }

    /// <summary>
    /// Declares only three metadata keys, leaving out GroupName and PanelType so the missing-key
    /// case can be read back.
    /// </summary>
    [Export(typeof(IPanelPluginFactory))]
    [ExportMetadata("DisplayName", "Bare")]
    [ExportMetadata("UniqueName", "bare-1")]
    [ExportMetadata("SupportedPresentations", PanelPresentation.ConfigurationOnly)]
    public class BareFactory : TestFactory { }

    public class PanelPluginTests
    {
        /// <summary>
        /// Single throws unless the one-type catalog yields exactly one IPanelPluginFactory export,
        /// so each factory type must export itself once.
        /// </summary>
        private static Lazy<IPanelPluginFactory, IPanelPluginInformation> Find(Type factory) =>
            new CompositionContainer(new TypeCatalog(factory)).GetExports<IPanelPluginFactory, IPanelPluginInformation>().Single();

        [Theory]
        [InlineData(typeof(PanelFactory), "Panel", "panel-1", PanelPresentation.ConfigurationOnly)]
        [InlineData(typeof(ExportFactory), "Export", "export-1", PanelPresentation.ConfigurationWithVisualization)]
        public void HostReadsMetadataThenCreatesPlugin(Type factory, string displayName, string uniqueName, PanelPresentation presentations)
        {
            var export = Find(factory);
            // Sampled after Find but before the metadata is read; the unchanged count at the
            // assertion proves that neither Find nor the metadata read built the factory.
            int created = TestFactory.Created;
            var information = export.Metadata;
            Assert.Equal(new object[] { displayName, uniqueName, "Group", "Type", presentations },
                new object[] { information.DisplayName, information.UniqueName, information.GroupName, information.PanelType, information.SupportedPresentations });
            Assert.Equal(created, TestFactory.Created);

            var session = new TestSession();
            // Reading Value is the first point at which the factory is built; the plug-in must
            // keep the very session it was given.
            Assert.Same(session, export.Value.CreatePlugin(session).PluginSession);
        }

        [Fact]
        public void MissingGroupNameAndPanelTypeReadEmpty()
        {
            var information = Find(typeof(BareFactory)).Metadata;
            Assert.Equal("bare-1", information.UniqueName);
            // Keys absent from the export's metadata must read as empty strings, not null.
            Assert.Equal("", information.GroupName);
            Assert.Equal("", information.PanelType);
        }

        [Fact]
        public void EqualityRules()
        {
            // These two differ only in presentations yet compare equal and collapse to one HashSet
            // entry, so this attribute's equality and hash ignore presentations but do use the
            // display name.
            var panel = new PanelPluginAttribute("A", "a", "G", "T", PanelPresentation.ConfigurationOnly);
            var panelOther = new PanelPluginAttribute("A", "a", "G", "T", PanelPresentation.ConfigurationWithVisualization);
            Assert.True(panel.Equals(panelOther));
            Assert.Single(new HashSet<PanelPluginAttribute> { panel, panelOther });
            Assert.False(panel.Equals(new PanelPluginAttribute("B", "a", "G", "T", PanelPresentation.ConfigurationOnly)));
            Assert.False(panel.Equals(null));
            Assert.False(panel.Equals("A"));

            // Unlike the panel attribute, this one counts presentations and unique name in
            // equality, and it never equals a PanelPluginAttribute with the same values.
            var export = new ExportPanelPluginAttribute("A", "a", "G", "T", PanelPresentation.ConfigurationOnly);
            Assert.True(export.Equals(new ExportPanelPluginAttribute("A", "a", "G", "T", PanelPresentation.ConfigurationOnly)));
            Assert.False(export.Equals(new ExportPanelPluginAttribute("A", "a", "G", "T", PanelPresentation.ConfigurationWithVisualization)));
            Assert.False(export.Equals(new ExportPanelPluginAttribute("A", "b", "G", "T", PanelPresentation.ConfigurationOnly)));
            Assert.False(export.Equals(null));
            Assert.False(export.Equals(panel));
        }

        [Fact]
        public void DefaultNotificationsCompleteAndOverridesReceiveArguments()
        {
            var plugin = new TestPlugin(new TestSession());
            var sites = new[] { 0, 2 };
            // Every task is created before any is checked and none is awaited, so each default or
            // overridden notification must already be complete when it returns.
            foreach (var task in new[]
            {
                plugin.ShutdownAsync(CancellationToken.None), plugin.OnDocumentSavingAsync("d"), plugin.OnDocumentSavedAsync("d"),
                plugin.OnProjectSavedAsync("p"), plugin.OnActivePinMapChangedAsync("m"), plugin.OnStopAllOutputsAsync(),
                plugin.OnPinMapSiteSelectionChangedAsync(sites),
            })
            {
                Assert.True(task.IsCompleted);
            }

            // Same instance, not a copy, is what the override stored.
            Assert.Same(sites, plugin.Sites);
        }
    }
}
