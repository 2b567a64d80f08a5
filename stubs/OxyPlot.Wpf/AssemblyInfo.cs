// Stand-in for OxyPlot.Wpf's assembly attributes: the XAML schema URL its callers use
// (xmlns:oxy="http://oxyplot.org/wpf") names the OxyPlot.Wpf namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://oxyplot.org/wpf", "OxyPlot.Wpf")]
