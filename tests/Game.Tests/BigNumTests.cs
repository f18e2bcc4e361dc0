/*
 * Checks that BigNum.ToLargeNum writes amounts in K, M, B or T, cut rather than rounded to two
 * decimals, so 999999 gives 999.99K, and that it goes no higher than T.
 */
using Xunit;

public class BigNumTests
{
    [Theory]
    [InlineData(0, "0")]
    [InlineData(-5, "-5")]
    [InlineData(999, "999")]
    [InlineData(1000, "1K")]
    [InlineData(1239, "1.23K")]
    [InlineData(999999, "999.99K")]
    [InlineData(1500000, "1.5M")]
    [InlineData(2000000000, "2B")]
    [InlineData(3100000000000, "3.1T")]
    [InlineData(5000000000000000, "5000T")]
    public void AmountIsWrittenInItsLargestUnit(long amount, string text)
    {
        Assert.Equal(text, BigNum.ToLargeNum(amount));
    }
}
