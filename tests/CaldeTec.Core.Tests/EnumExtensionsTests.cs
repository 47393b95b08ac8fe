/*
 * Checks that GetFriendlyName gives an attribute's text or falls back to the member name.
 */
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Companies;
using Xunit;

namespace CaldeTec.Core.Tests;

public class EnumExtensionsTests
{
    private enum Unnamed { Plain = 1 }

    [Fact]
    public void GetFriendlyName_gives_the_attribute_text_or_else_the_member_name()
    {
        Assert.Equal("Kadın", Gender.WOMAN.GetFriendlyName());
        // Upper-cased so that the case of the name does not matter.
        Assert.Equal("FLO", CaldeTecConfig.TenantKod.GetFriendlyName().ToUpper());
        Assert.Equal("Plain", Unnamed.Plain.GetFriendlyName());
    }
}
