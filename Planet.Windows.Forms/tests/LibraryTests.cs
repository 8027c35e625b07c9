/*
 * Checks library helpers against the test assembly itself: AssemblyInformation reads its name,
 * code base, attribute strings and version parts, DrawingHelper builds a rounded rectangle region,
 * and the Redemption interop enums keep their values. The assembly attribute turns off parallel
 * xunit collections, so the form tests never share the message loop with other tests.
 */
using System.Drawing;
using Planet.Windows.Forms;
using Redemption;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LibraryTests
{
    [Fact]
    public void AssemblyInformationReadsTheAttributesOfTheTypesAssembly()
    {
        var info = new AssemblyInformation(typeof(LibraryTests));

        Assert.Equal("Planet.Windows.Forms.Tests", info.AssemblyName);
        Assert.StartsWith("Planet.Windows.Forms.Tests, Version=3.4.5.6", info.FullQualifiedAssemblyName);
        Assert.EndsWith("Planet.Windows.Forms.Tests.dll", info.CodeBase);
        Assert.Equal("Test Product", info.Product);
        Assert.Equal("Copyright Test Company", info.Copyright);
        Assert.Equal("A test description", info.Description);
        Assert.Equal("Test Company", info.Company);
        Assert.Equal("Test Title", info.Title);
        Assert.Equal("3.4.5.6", info.Version);
        Assert.Equal("3.4", info.MajorAndMinorVersions);
        Assert.Equal("5.6", info.BuildAndRevision);
        // The friendly string keeps major and minor plus the build number and drops the revision.
        Assert.Equal("3.4 (Build 5)", info.FriendlyVersionString);
    }

    [Fact]
    public void RoundedRectRegionKeepsTheMiddleAndCutsTheCorners()
    {
        // On a 300 by 300 square with radius 40, the centre and a point 2 pixels below the top
        // edge midpoint lie inside, while points 2 pixels in from the corners fall outside the
        // arcs.
        using (Region region = DrawingHelper.CreateRoundedRectPath(new Rectangle(0, 0, 300, 300), 40))
        {
            Assert.True(region.IsVisible(150, 150));
            Assert.True(region.IsVisible(150, 2));
            Assert.False(region.IsVisible(2, 2));
            Assert.False(region.IsVisible(297, 297));
        }
    }

    [Fact]
    public void RedemptionEnumsKeepTheirDeclaredValues()
    {
        Assert.Equal(534, (int)rdoMessageAction.maDesignForm);
        Assert.Equal(9, (int)rdoSaveAsType.olMSGUnicode);
        Assert.Equal("952282c2-f0cf-4cfa-89ed-74a0d18dcdc3", typeof(rdoMessageAction).GUID.ToString());
    }
}
