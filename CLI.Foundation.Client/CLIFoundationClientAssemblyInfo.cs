using System;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Markup;

[assembly: AssemblyTitle("CLI.Foundation.Client")]
[assembly: AssemblyCopyright ("")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion("4.5.9690.30189")]
[assembly: AssemblyInformationalVersion("4.5.9690.30189")]

[assembly: AssemblyTrademark("PRIRETIA Technologies Inc.")]

[assembly: Guid ("7F68E7E1-4F16-4688-AA10-3BB9DFE0CE1C")]

[assembly: XmlnsDefinition("http://schemas.vendor.example/2013/foundation/controls", "VELVIVEX.CLI.Foundation.Client.Resources")]
[assembly: XmlnsDefinition("http://schemas.vendor.example/2013/foundation/controls", "VELVIVEX.CLI.Foundation.Client.Converters")]
[assembly: XmlnsDefinition("http://schemas.vendor.example/2013/foundation/controls", "VELVIVEX.CLI.Foundation.Client.Controls")]
[assembly: XmlnsDefinition("http://schemas.vendor.example/2013/foundation/controls", "VELVIVEX.CLI.Foundation.Client.Extensions")]
[assembly: XmlnsDefinition("http://schemas.vendor.example/2013/foundation/behaviors", "VELVIVEX.CLI.Foundation.Client.Behaviors")]
