// Stand-in for the Extended WPF Toolkit's assembly attributes: the XAML schema URL its callers use
// (xmlns:xctk="http://schemas.xceed.com/wpf/xaml/toolkit") names the toolkit's namespaces, and the
// Wizard's default look is in Themes/Generic.xaml.
using System.Windows;
using System.Windows.Markup;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit.PropertyGrid")]
