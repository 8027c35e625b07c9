using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Planet.Windows.Forms;
using Xunit;

public class FormTests
{
    /// <summary>
    /// Returns when done is true or after ten seconds, whichever comes first; it never fails on its
    /// own, so each caller asserts the condition itself.
    /// </summary>
    private static void Pump(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 10000)
        {
            Application.DoEvents();
            // The short sleep keeps the polling loop from spinning the CPU between message
            // batches.
            Thread.Sleep(10);
        }
    }

    private static void ShowAndLoad(Form form)
    {
        form.Show();
        Pump(() => form.Visible);
    }

    // clicks, then closes the message box that the click shows and returns "caption|text"
    private static string MessageBoxAfter(Action click)
    {
        // Stays null when no box appears before click returns.
        string shown = null;
        // A Windows Forms timer ticks on this thread's message loop, which the modal box keeps
        // running while click is blocked, so Tick can find and close the box and let click return.
        using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
        {
            timer.Tick += (sender, e) =>
            {
                // Depends on the message box being an open form whose type is named MessageBoxForm
                // and which keeps its text in a private msgbox_text field.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    // Caption, then "|", then text; an empty caption gives a leading "|", as in
                    // "|Unable to open ...".
                    shown = box.Text + "|" + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.Close();
                }
            };
            timer.Start();
            click();
        }
        return shown;
    }

    private static void Click(Control control)
    {
        // OnClick is protected, so reflection is the way to raise Click on labels and picture
        // boxes, which have no PerformClick.
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }

    [Fact]
    public void SimpleAboutFormShowsTheProductOfItsType()
    {
        using (var form = new SimpleAboutForm(typeof(FormTests)) { ClientName = "Client" })
        {
            // Adds the Redemption interop assembly as a third component list entry, after the
            // product and this library.
            form.AddComponentType(typeof(Redemption.rdoMessageAction));
            ShowAndLoad(form);

            Assert.Equal("Client", form.Controls["ClientLabel"].Text);
            // The label joins Product with the major and minor version: "Test Product" and "3.4".
            Assert.Equal("Test Product Version 3.4", form.Controls["ProductLabel"].Text);
            Assert.Equal("A test description", form.Controls["DescriptionLabel"].Text);
            Assert.Equal("Copyright Test Company", form.Controls["CopyrightLabel"].Text);
            // Each entry reads "name (version)", and the first one uses the Product attribute
            // rather than the assembly name.
            Assert.Equal(
                new[] { "Test Product (3.4.5.6)", "Planet.Windows.Forms (1.0.0.0)", "Interop.Redemption (1.0.0.0)" },
                ((ListBox)form.Controls["ComponentList"]).Items.Cast<string>());
        }
    }

    [Fact]
    public void LinksThatCannotBeOpenedAreReported()
    {
        using (var simple = new SimpleAboutForm(typeof(FormTests)) { ProductSiteLink = "no-such-program-here" })
        using (var licenced = new LicencedAboutForm(typeof(FormTests)) { PlanetSiteLink = "no-such-site-here" })
        {
            ShowAndLoad(simple);
            // A link that cannot be opened is reported in a message box with an empty caption.
            Assert.Equal("|Unable to open no-such-program-here", MessageBoxAfter(() => Click(simple.Controls["ProductLabel"])));
            ShowAndLoad(licenced);
            Assert.Equal("|Unable to open no-such-site-here", MessageBoxAfter(() => Click(licenced.Controls["PlanetLogo"])));
        }
    }

    [Fact]
    public void LicencedAboutFormShowsTheLicenceStateItIsGiven()
    {
        using (var form = new LicencedAboutForm(typeof(FormTests)) { DaysLeft = 12 })
        {
            ShowAndLoad(form);
            Assert.Equal("Your evaluation copy will expire in 12 days.", form.Controls["DescriptionLabel"].Text);
            Assert.Equal("Test Product Version 3.4", form.Controls["ProductLabel"].Text);

            form.DaysLeft = -3;
            // RefreshLicence applies the changed DaysLeft to the labels and key box before they
            // are read.
            form.RefreshLicence();
            // With -3 days the text shows 3 and the key box becomes visible.
            Assert.Equal("Your evaluation copy expired last 3 Please purchase a license to continue using this product. Enter a valid registration key to use this software.", form.Controls["DescriptionLabel"].Text);
            Assert.True(form.Controls["LicenceKey"].Visible);

            form.Registered = true;
            // Registered takes precedence over the days left and hides all the registration
            // controls.
            form.RefreshLicence();
            Assert.Equal("Thank you for using this product. It is registered for use", form.Controls["DescriptionLabel"].Text);
            Assert.False(form.Controls["RegisterLabel"].Visible);
            Assert.False(form.Controls["LicenceKey"].Visible);
            Assert.False(form.Controls["RegisterButton"].Visible);
        }
    }

    [Fact]
    public void RegisterButtonRaisesRegisterClickOnlyWithAKey()
    {
        using (var form = new LicencedAboutForm(typeof(FormTests)))
        {
            string entered = null;
            form.RegisterClick += (sender, key) => entered = key;
            ShowAndLoad(form);
            var register = (Button)form.Controls["RegisterButton"];

            // With an empty key the button shows an error box and does not raise RegisterClick.
            Assert.Equal("The registration key provided is not valid.|Please enter a valid registration key.", MessageBoxAfter(register.PerformClick));
            Assert.Null(entered);

            form.Controls["LicenceKey"].Text = "ABCD-1234";
            register.PerformClick();
            Assert.Equal("ABCD-1234", entered);
        }
    }

    [Fact]
    public void LicencedAboutFormGivesBackItsPrimaryType()
    {
        using (var form = new LicencedAboutForm(typeof(FormTests)))
        {
            Assert.Equal(typeof(FormTests), form.PrimaryType);
        }
    }

    [Fact]
    public void SplashShowsOnItsOwnThreadUntilTheEventIsSet()
    {
        using (var terminate = new ManualResetEvent(false))
        {
            Thread thread = SplashScreen.DisplayAsynchSplash(terminate);
            // Polls the open forms until a visible SplashScreen appears or ten seconds pass.
            Pump(() => Application.OpenForms.OfType<SplashScreen>().Any(f => f.Visible));

            Assert.Contains(Application.OpenForms.OfType<SplashScreen>(), f => f.Visible);
            terminate.Set();
            // Setting the event has to end the splash thread; Join returns false if it is still
            // running after ten seconds.
            Assert.True(thread.Join(10000));
        }
    }

    [Fact]
    public void FadeFormFadesInAndFadesOutBeforeClosing()
    {
        using (var form = new FadeForm())
        {
            ShowAndLoad(form);
            // Just after it is shown the form is mostly transparent, and its opacity rises as the
            // message loop runs.
            Assert.True(form.Opacity < 0.5);
            Pump(() => form.Opacity >= 0.99);
            Assert.True(form.Opacity >= 0.99);

            // Close does not hide the form at once: it stays visible, fades out, and is disposed
            // only after that.
            form.Close();
            Assert.True(form.Visible);
            // Also stops on disposal, so a fade that ends early does not hold the loop for the
            // full ten seconds.
            Pump(() => form.IsDisposed || form.Opacity < 0.5);
            Assert.True(form.Visible && form.Opacity < 0.5);
            Pump(() => form.IsDisposed);
            Assert.True(form.IsDisposed);
        }
    }
}
