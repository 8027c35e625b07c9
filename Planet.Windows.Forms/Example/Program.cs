// An example caller of Planet.Windows.Forms: shows the splash screen while it
// starts, then the simple and the licenced about forms for its own assembly.
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Planet.Windows.Forms.Example
{
    internal static class Program
    {
        private const string ProductSite = "http://www.product.example";

        [STAThread]
        private static void Main(string[] args)
        {
            // The event starts unset, and the splash thread keeps its screen up until it is set.
            using (ManualResetEvent started = new ManualResetEvent(false))
            {
                Thread splash = SplashScreen.DisplayAsynchSplash(started);
                // Keeps the splash screen up for two seconds while this thread does nothing else.
                Thread.Sleep(2000);
                started.Set();
                // Join lets the splash thread finish before the event is disposed and before the
                // about dialogs open on this thread.
                splash.Join();
            }

            using (SimpleAboutForm about = new SimpleAboutForm(typeof(Program)))
            {
                about.ClientName = "Example Client";
                about.ProductSiteLink = ProductSite;
                about.ShowDialog();
            }

            using (LicencedAboutForm about = new LicencedAboutForm(typeof(Program)))
            {
                // The first argument, read with the invariant culture, gives the days left, so
                // "12" gives 12 and no argument gives 30; a non-numeric argument makes int.Parse
                // throw.
                about.DaysLeft = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 30;
                about.ProductSiteLink = ProductSite;
                // The handler's second argument is the entered registration key, which is printed.
                about.RegisterClick += (sender, key) => Console.WriteLine(key);
                about.ShowDialog();
            }
        }
    }
}
