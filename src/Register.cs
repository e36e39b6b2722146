/*
 * Holds one register as a double and a BigInt side by side. The constructors set the BigInt's word
 * size and arithmetic mode, and Copy returns a register whose BigInt is a new object.
 */
using System;

namespace WRPN
{
    public class Register
    {

        private double pfvFVal;
        private BigInt pfvBiVal;

        public Register()
        {
            pfvFVal = 0;
            pfvBiVal = new BigInt(32, BigInt.ArithMode.TwosComp);
        }

        public Register(int size, BigInt.ArithMode mode)
        {
            pfvFVal = 0;
            pfvBiVal = new BigInt(size, mode);
        }

        public Double FVal
        {
            get { return pfvFVal; }
            set { pfvFVal = value; }
        }

        public BigInt BiVal
        {
            get { return pfvBiVal; }
            set { pfvBiVal = value; }
        }

        public Register Copy()
        {
            // The default 32-bit BigInt made here is replaced below, so the copy keeps the
            // source's word size and mode.
            Register result = new Register();
            result.pfvFVal = pfvFVal;
            result.pfvBiVal = new BigInt(pfvBiVal, pfvBiVal.WordSize, pfvBiVal.BIArithMode);
            return result;
        }
    }
}
