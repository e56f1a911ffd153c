/*
 * Renders the counter page on its own and checks that two clicks make the status read Current
 * count: 2.
 */
using Bunit;
using iVenta.Pages;
using Xunit;

namespace iVenta.Tests;

public class CounterTests : BunitContext
{
    [Fact]
    public void ClickingTheButtonCountsClicks()
    {
        var cut = Render<Counter>();

        cut.Find("button").Click();
        cut.Find("button").Click();

        Assert.Equal("Current count: 2", cut.Find("p[role=status]").TextContent);
    }
}
