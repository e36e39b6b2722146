using Xunit;

namespace WRPN.Tests
{
    /// <summary>
    /// BigInt's own flags, where the Calculator's keys check the input before BigInt sees it.
    /// </summary>
    public class BigIntTests
    {
        [Fact]
        public void DivisionByZeroAndRootOutOfRangeSetOverflow()
        {
            BigInt seven = new BigInt(7, 8, BigInt.ArithMode.TwosComp);
            Assert.True(BigInt.Divide(seven, new BigInt(8, BigInt.ArithMode.TwosComp), 8).Overflow);
            BigInt minusZero = new BigInt(new byte[] { 0xff }, 8, BigInt.ArithMode.OnesComp);
            Assert.True(BigInt.Divide(new BigInt(7, 8, BigInt.ArithMode.OnesComp), minusZero, 8).Overflow);

            BigInt root = BigInt.SquareRoot(new BigInt(-4, 8, BigInt.ArithMode.TwosComp), 8);
            Assert.True(root.Overflow);
            Assert.Equal(8, root.WordSize);
        }

        [Fact]
        public void NegativeValuesThatFitLoseNoPrecision()
        {
            Assert.False(new BigInt("-5", 8, BigInt.ArithMode.TwosComp).LossOfPrecision);
            Assert.True(new BigInt("-200", 8, BigInt.ArithMode.TwosComp).LossOfPrecision);
            Assert.False(new BigInt(-1, 16, BigInt.ArithMode.TwosComp).LossOfPrecision);
            Assert.True(new BigInt(-200, 8, BigInt.ArithMode.TwosComp).LossOfPrecision);
        }
    }
}
