// Stand-in for WPF's PresentationFramework, which Mono does not have: only the empty class that
// lets Mono load types naming FrameworkElement. Projects compile against the real reference
// assemblies and only get this copied into their output; it draws nothing.
namespace System.Windows
{
    public class FrameworkElement
    {
    }
}
