/*
 * A host in miniature: finds panel plug-ins through MEF, reads their metadata without creating
 * them, creates those that support the requested presentation and sends them the host's
 * notifications. Usage: PanelHost.exe <presentation> [plug-in folder ...]
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.InstrumentFramework.Plugins;

namespace PanelHost
{
    /// <summary>
    /// The sample plug-in's factory, found by the host through its attribute.
    /// </summary>
    [PanelPlugin("Sample Panel", "PanelHost.SamplePanel", PanelPluginAttribute.DefaultGroupName, PanelPluginAttribute.DefaultPanelType,
        PanelPresentation.ConfigurationWithVisualization | PanelPresentation.ConfigurationOnly)]
    public class SamplePanelFactory : IPanelPluginFactory
    {
        /// <summary>
        /// Reached only through export.Value, which MEF builds on first access, so a panel the host
        /// skips never has its factory or plug-in constructed.
        /// </summary>
        public PanelPlugin CreatePlugin(PluginSession pluginSession) => new SamplePanel(pluginSession);
    }

    /// <summary>
    /// A panel that keeps the selected sites in its configuration.
    /// </summary>
    public class SamplePanel : PanelPlugin
    {
        /// <summary>
        /// The base keeps this session as PluginSession, which every override below reads and
        /// writes.
        /// </summary>
        public SamplePanel(PluginSession pluginSession) : base(pluginSession) { }

        // WPF content that shows the configuration; a real host displays it, this one never does.
        public override FrameworkElement PanelContent => new TextBlock { Text = PluginSession.EditTimeConfiguration };

        /// <summary>
        /// Replaces the edit-time configuration with the comma-joined sites; the host's sites 0 and
        /// 1 give "sites=0,1", and an empty selection gives "sites=". The document is marked dirty
        /// after the write so the host sees the new value as unsaved.
        /// </summary>
        public override Task OnPinMapSiteSelectionChangedAsync(IEnumerable<int> selectedSites)
        {
            PluginSession.EditTimeConfiguration = "sites=" + string.Join(",", selectedSites);
            PluginSession.MarkDocumentDirty();
            return Task.CompletedTask;
        }

        /// <summary>
        /// HostSession starts with IsRunning true, so this is the only step that turns it false in
        /// the summary line.
        /// </summary>
        public override Task OnStopAllOutputsAsync()
        {
            PluginSession.IsRunning = false;
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The host's side of one plug-in, held in memory.
    /// </summary>
    public class HostSession : PluginSession
    {
        /// <summary>
        /// One HostSession is made per shown plug-in, so IsDirty and both configurations never
        /// carry over between panels.
        /// </summary>
        public HostSession(PanelPresentation requestedPresentation) { RequestedPresentation = requestedPresentation; }
        /// <summary>
        /// Set only by MarkDocumentDirty and never cleared.
        /// </summary>
        public bool IsDirty { get; private set; }
        public override string RunTimeConfiguration { get; set; } = "";
        /// <summary>
        /// Start empty; the sample panel never writes the run-time configuration, so it prints as
        /// "".
        /// </summary>
        public override string EditTimeConfiguration { get; set; } = "";
        public override void MarkDocumentDirty() { IsDirty = true; }
        public override PanelPresentation RequestedPresentation { get; }
        public override string DocumentPath => "Sample.doc";
        public override string ProjectPath => "Sample.proj";
        public override string ActivePinMapPath => "Sample.pinmap";
        /// <summary>
        /// A new array on every read, so a plug-in that keeps the sequence cannot change what later
        /// reads return.
        /// </summary>
        public override IEnumerable<int> SelectedSites => new[] { 0, 1 };
        public override bool IsRunning { get; set; } = true;
    }

    public static class Program
    {
        public static async Task Main(string[] args)
        {
            // args[0] must name a PanelPresentation member exactly as spelled; an unknown name
            // makes Enum.Parse throw, and a missing argument throws before any catalog is built.
            var presentation = (PanelPresentation)Enum.Parse(typeof(PanelPresentation), args[0]);
            // This assembly is always included, so SamplePanelFactory is found even when no folder
            // is given.
            var catalog = new AggregateCatalog(new AssemblyCatalog(typeof(Program).Assembly));
            foreach (string folder in args.Skip(1))
            {
                catalog.Catalogs.Add(new DirectoryCatalog(folder));
            }

            var container = new CompositionContainer(catalog);
            // Each export pairs a lazy factory with a typed view of its attribute metadata, so the
            // line printed below comes from attributes alone.
            foreach (var export in container.GetExports<IPanelPluginFactory, IPanelPluginInformation>())
            {
                IPanelPluginInformation information = export.Metadata;
                Console.WriteLine($"{information.DisplayName} ({information.UniqueName}) group \"{information.GroupName}\" type \"{information.PanelType}\" presentations {information.SupportedPresentations}");
                // Bitwise test: the panel is shown when any requested flag is among its supported
                // ones, so the sample, declaring both presentations, is shown for either.
                if ((information.SupportedPresentations & presentation) == PanelPresentation.None)
                {
                    Console.WriteLine($"  not shown: no {presentation}");
                    continue;
                }

                var session = new HostSession(presentation);
                PanelPlugin plugin = export.Value.CreatePlugin(session);
                // Awaited one at a time in a fixed order, from pin map and sites through saving to
                // stopping outputs, with ShutdownAsync last.
                await plugin.OnActivePinMapChangedAsync(session.ActivePinMapPath);
                await plugin.OnPinMapSiteSelectionChangedAsync(session.SelectedSites);
                await plugin.OnDocumentSavingAsync(session.DocumentPath);
                await plugin.OnDocumentSavedAsync(session.DocumentPath);
                await plugin.OnProjectSavedAsync(session.ProjectPath);
                await plugin.OnStopAllOutputsAsync();
                await plugin.ShutdownAsync(CancellationToken.None);
                // Reads the session after shutdown to show what the plug-in changed; for the
                // sample this prints edit-time "sites=0,1", dirty True and running False.
                Console.WriteLine($"  shown as {presentation}: edit-time \"{session.EditTimeConfiguration}\" run-time \"{session.RunTimeConfiguration}\" dirty {session.IsDirty} running {session.IsRunning}");
            }
        }
    }
}
