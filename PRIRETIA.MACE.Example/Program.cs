using System;
using System.Globalization;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace PRIRETIA.MACE.Example
{
    /// <summary>
    /// An example of a program that calls PRIRETIA.MACE: with the Runtime running, it shows the primary display's
    /// brightness, contrast and gamma (each 0-100), previews the three values given, applies or cancels them, and
    /// reads the colour back from the Runtime.
    /// <para>PRIRETIA.MACE.Example [brightness contrast gamma apply|cancel]</para>
    /// </summary>
    class Program : MarshalByRefObject
    {
        [STAThread]
        static int Main(string[] args)
        {
            Services.DefaultDomainInitialize(false, "PRIRETIA.MACE.Example", ShellType.Client);
            // As a client component does, the program publishes itself: that opens the channel on which the
            // Runtime's change notifications reach the colour layer.
            Services.PublishObject(new Program(), "PRIRETIA.MACE.Example");
            IComponent runtime = Services.ConnectToObject("Runtime") as IComponent;
            if (runtime == null)
            {
                Console.WriteLine("The Runtime is not running.");
                return 1;
            }

            ColourLayer colour = new ColourLayer(runtime);
            Show("now", colour);
            if (args.Length == 4)
            {
                if (colour.setBrightness(float.Parse(args[0], CultureInfo.InvariantCulture)) == 0)
                {
                    Console.WriteLine("The primary display has no colour aspect.");
                    return 1;
                }
                colour.setContrast(float.Parse(args[1], CultureInfo.InvariantCulture));
                colour.setGamma(float.Parse(args[2], CultureInfo.InvariantCulture));
                if (args[3] == "apply")
                    colour.Apply();
                else
                    colour.Cancel();

                ColourLayer readBack = new ColourLayer(runtime);
                Show(args[3] == "apply" ? "applied" : "cancelled", readBack);
                readBack.Disconnect();
            }
            colour.Disconnect();
            return 0;
        }

        private static void Show(string when, ColourLayer colour)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: brightness {1:0.##}, contrast {2:0.##}, gamma {3:0.##}",
                when, colour.getBrightness(), colour.getContrast(), colour.getGamma()));
        }
    }
}
