/*
 * Checks the degree and radian conversions both ways to nine decimals; the assembly attribute runs
 * every test class one after another.
 */
using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MathematicsTests
{
    [Fact]
    public void DegreesAndRadians()
    {
        Assert.Equal(90.0, Mathematics.General.GetDegrees(Math.PI / 2), 9);
        Assert.Equal(Math.PI, Mathematics.General.GetRadian(180.0), 9);
    }
}
