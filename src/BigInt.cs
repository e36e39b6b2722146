/*
 * Implements fixed-width integers stored as little-endian byte arrays, each with its own bit width
 * and one of three sign conventions, along with arithmetic, bitwise, shift, rotate, compare and
 * text conversion. Most operations first bring their operands to a common or padded width with
 * SetSize, which sign-extends negative values in signed modes. They then work byte by byte, cut
 * the result back to the target width and record Overflow, CarryBit or LossOfPrecision on the
 * instance. Instance methods change the value in place. The arithmetic and bitwise operators and
 * their static wrappers work on a Copy of the left operand and inherit its mode. SignBit, MaxBit
 * and IsZero read the top byte directly, so Mask keeps the bits above the width in that byte
 * clear.
 */
using System;
using System.Text;


namespace WRPN {
    /// <summary>
    /// Big integer 
    /// Big signed integer based on byte arrays and associated 
    /// mathmatical, bitwise, and boolean operations
    /// </summary>
    public class BigInt {

        #region Types and Token Constants

        /// <summary>
        /// Selects how the top bit is read. Unsigned gives it no sign. OnesComp negates by flipping
        /// every bit, so all ones is a negative zero. TwosComp negates by flipping every bit and
        /// adding one.
        /// </summary>
        public enum ArithMode {
            Unsigned,
            OnesComp,
            TwosComp
        }

        #endregion

        #region Global Variables

        /// <summary>
        /// Set by the arithmetic methods, AbsoluteValue, ChangeSign and PutAt when a result falls
        /// outside the width or has no value, such as division by zero. Clear resets it.
        /// </summary>
        private bool         pfvOverflow;
        /// <summary>
        /// Holds one of the following: the carry or borrow out of the top bit after Add or
        /// Subtract, the last bit shifted or rotated out, a nonzero remainder after Divide, or an
        /// inexact root after SquareRoot.
        /// </summary>
        private bool         pfvCarryBit;
        /// <summary>
        /// Set when a constructor, Import, ToInteger or ToLong drops significant bits to fit the
        /// width.
        /// </summary>
        private bool         pfvLossOfPrecision;
        private ArithMode    pfvArithMode;
        /// <summary>
        /// Width in bits. The value occupies bits 0 to bitSize - 1.
        /// </summary>
        private int          bitSize;
        /// <summary>
        /// Index of the top byte. SetSize and AddPadding keep it equal to (bitSize - 1) / 8, so 32
        /// bits give 3. Loops run from 0 to lastByte inclusive.
        /// </summary>
        private int          lastByte;
        /// <summary>
        /// Value bytes, least significant first: n[0] holds bits 0 to 7. The length is lastByte +
        /// 1, and Mask keeps the bits above bitSize in n[lastByte] at zero.
        /// </summary>
        private byte[]       n;

        #endregion

        #region Class Constructors

        /// <summary>
        /// Starts as a 32-bit two's complement zero. Every other constructor chains here first, so
        /// the fields are valid before SetSize or Import runs.
        /// </summary>
        public BigInt() {
            pfvOverflow         = false;
            pfvCarryBit         = false;
            pfvLossOfPrecision  = false;
            pfvArithMode        = ArithMode.TwosComp;

            bitSize             = 32;
            lastByte            = (bitSize - 1) / 8;
            n                   = new byte[lastByte + 1];
        }

        /// <summary>
        /// Create a BigInt with the given size and mode
        /// </summary>
        /// <param name="size">Size of big integer value in bits</param>
        /// <param name="mode"></param>
        public BigInt( int size, ArithMode mode ) : this() {

            // The mode is set before SetSize, which reads it. The value is still zero, so no sign
            // extension happens.
            pfvArithMode = mode;
            SetSize(size);
        }

        /// <summary>
        /// Create a BigInt using a byte array
        /// </summary>
        /// <param name="byte_array"></param>
        /// <param name="size"></param>
        /// <param name="mode"></param>
        public BigInt( byte[] byte_array, int size, ArithMode mode ) : this() {

            pfvArithMode = mode;

            // The bytes are read least significant first and never treated as negative. Any
            // dropped high bytes must therefore be zero to avoid LossOfPrecision.
            Import(byte_array, size, false);
        }

        /// <summary>
        /// Copy construction with a different size and mode
        /// </summary>
        /// <param name="bi"></param>
        /// <param name="size"></param>
        /// <param name="mode"></param>
        public BigInt( BigInt bi, int size, ArithMode mode ) : this() {
            // Only the source bytes are taken; the mode and flags of bi are ignored. Because
            // Import is told the value is not negative, widening leaves the new high bytes zero
            // rather than sign-extending.
            pfvArithMode = mode;
            Import(bi.n, size, false);
        }

        /// <summary>
        /// Create a BigInt with a double
        /// Will lose precision after 52 bits are reached.
        /// </summary>
        /// <param name="dbl"></param>
        /// <param name="size"></param>
        /// <param name="mode"></param>
        public BigInt( double dbl, int size, ArithMode mode ) : this() {

            // BitConverter.GetBytes() can overflow if too big
            // so catch this with an exception and just return.

            pfvArithMode = mode;

            // The bound is 2^63. A value at or beyond plus or minus 2^63 returns before the cast
            // with LossOfPrecision set. It keeps the default 32-bit zero and ignores size.
            if (dbl >= 9.223372036854776E018 || dbl <= -9.223372036854776E018) {
                pfvLossOfPrecision = true;
                return;
            }

            // Subtracting one before the cast makes the two's complement bytes of v - 1 equal the
            // one's complement of the magnitude. For example, -5 becomes -6, stored as 0xFA, which
            // is ~5 in a byte.
            if (dbl < 0 && mode == ArithMode.OnesComp) {
                dbl = dbl - 1;
            }

            // The cast truncates toward zero, so any fraction is lost. For example, -5.5 - 1 =
            // -6.5 becomes -6. BitConverter gives the bytes in machine order.
            byte[] b = BitConverter.GetBytes((long)dbl);
            // Import expects the least significant byte first, so bytes from a big-endian machine
            // are reversed.
            if (BitConverter.IsLittleEndian == false) {
                Array.Reverse(b);
            }

            // The negative flag lets Import sign-extend into a wider size and treat dropped 0xFF
            // bytes as sign rather than loss.
            Import(b, size, dbl < 0);
        }

        /// <summary>
        /// Create a BigInt with an int
        /// </summary>
        /// <param name="i"></param>
        /// <param name="size"></param>
        /// <param name="mode"></param>
        public BigInt( int i, int size, ArithMode mode ) : this() {

            pfvArithMode = mode;

            // This is the same one's complement adjustment as in the double constructor: -1
            // becomes -2, which is 0xFFFFFFFE, or ~1.
            if (i < 0 && mode == ArithMode.OnesComp) {
                i = i - 1;
            }

            byte[] b = BitConverter.GetBytes(i);
            if (BitConverter.IsLittleEndian == false) {
                Array.Reverse(b);
            }

            Import(b, size, i < 0);
        }

        /// <summary>
        /// Create a BigInt with a long
        /// </summary>
        /// <param name="lng"></param>
        /// <param name="size"></param>
        /// <param name="mode"></param>
        public BigInt( long lng, int size, ArithMode mode ) : this() {

            pfvArithMode = mode;

            if (lng < 0 && mode == ArithMode.OnesComp) {
                lng = lng - 1;
            }


            byte[] b = BitConverter.GetBytes(lng);
            if (BitConverter.IsLittleEndian == false) {
                Array.Reverse(b);
            }

            // Eight source bytes are passed. For a 16-bit size, the upper six must be all zero, or
            // all 0xFF for a negative value, to avoid LossOfPrecision.
            Import(b, size, lng < 0);
        }

        /// <summary>
        /// Create a BigInt using an unsigned int
        /// </summary>
        /// <param name="ui"></param>
        /// <param name="size"></param>
        /// <param name="mode"></param>
        [CLSCompliant(false)]
        public BigInt( uint ui, int size, ArithMode mode ) : this() {

            pfvArithMode = mode;

            byte[] b = BitConverter.GetBytes(ui);
            if (BitConverter.IsLittleEndian == false) {
                Array.Reverse(b);
            }

            // Unsigned sources never sign-extend, so a value with its top bit set keeps zero high
            // bytes when placed in a wider size.
            Import(b, size, false);
        }

        /// <summary>
        /// Create a BigInt using an unsigned long
        /// </summary>
        /// <param name="ul"></param>
        /// <param name="size"></param>
        /// <param name="mode"></param>
        [CLSCompliant(false)]
        public BigInt( ulong ul, int size, ArithMode mode ) : this() {

            pfvArithMode = mode;

            byte[] b = BitConverter.GetBytes(ul);
            if (BitConverter.IsLittleEndian == false) {
                Array.Reverse(b);
            }

            Import(b, size, false);
        }

        /// <summary>
        /// Create a BigInt with a string
        /// </summary>
        /// <param name="s"></param>
        /// <param name="size"></param>
        /// <param name="mode"></param>
        public BigInt( string s, int size, ArithMode mode ) : this() {

            // A null or empty string returns at once with the default 32-bit two's complement
            // zero. Size and mode are not applied.
            if (String.IsNullOrEmpty(s)) return;

            int x, b, c, i, j, k;
            string a;
            BigInt q;

            // q is scratch space for one digit's value placed at its bit position. It has the same
            // widened width, size + 8, that this gets next.
            q = new BigInt(size + 8, mode);

            SetSize(size + 8); // Actually 8 bits more than 2 extra precision bits

            pfvArithMode        = mode;
            pfvLossOfPrecision  = false;

            if (s.Length > 2 && s.StartsWith("&")) {     // Auto-detect Hex, Decimal doesn't need specifier
                // Get rid of preceeding zeros to find out significant digits
                a = s.Substring(2).ToLower().Trim();

                // The character after & selects the radix, case-insensitively: o, b or h. Any
                // other letter matches no case and leaves the value zero. The string a omits those
                // first two characters.
                switch (s.Substring(1, 1).ToLower()) {

                    case "o":

                        // The digits read are the run of valid octal digits at the right end.
                        // Scanning from the right, k becomes the index just after the first
                        // invalid character, so "&o1x7" reads only the 7.
                        k = 0;              // Decrement from right until out of octal digits
                        for (x = (a.Length - 1) ; x >= 0 ; x--) {
                            if (a.Substring(x, 1).IndexOfAny("01234567".ToCharArray()) == -1) {
                                k = x + 1;
                                break;
                            }
                        }

                        j = 0;                  // Convert remaining digits as octal values
                        for (x = (a.Length - 1) ; x >= k ; x--) {

                            // Each digit, starting with the least significant, is placed at bit j
                            // (three times its position) and added. Zero digits are skipped
                            // because they add nothing. For "&o17", 7 lands at bit 0 and 1 at bit
                            // 3, giving 15.
                            c = int.Parse(a.Substring(x, 1));
                            if (c != 0) {
                                q.Clear();
                                q.PutAt(c, j);
                                _Add(q);
                            }
                            j = j + 3;
                            // Once j passes size, the next digit would start above the word; the 8
                            // spare bits only absorb the top of the digit just placed. At size 8,
                            // digits land at bits 0, 3 and 6, then j = 9 stops the loop.
                            if (j > size) {
                                // Digits left of the word that are not zeros don't fit it.
                                if (a.Substring(k, x - k).Trim('0').Length > 0) {
                                    pfvLossOfPrecision = true;
                                }
                                break;
                            }
                        }

                        break;

                    case "b":

                        k = 0;              // Decrement from right until out of binary digits
                        for (x = (a.Length - 1) ; x >= 0 ; x--) {
                            if (a.Substring(x, 1).IndexOfAny("01".ToCharArray()) == -1) {
                                k = x + 1;
                                break;
                            }
                        }
                        // Only the rightmost bitSize digits are read, and at this point bitSize is
                        // size + 8.
                        if (a.Length - k > bitSize) k = a.Length - bitSize; // Bit string can't be larger than BigInt size

                        for (x = (a.Length - 1) ; x >= k ; x--) {           // For each binary digit
                            // The digit at distance d from the right end is bit d, which is byte d
                            // / 8, bit d % 8. For "&b101", a[0] is bit 2 and a[2] is bit 0, so
                            // n[0] becomes 5.
                            i = (a.Length - 1 - x) / 8;                     // … byte number
                            b = (a.Length - 1 - x) % 8;                     // … position in byte
                            if (a.Substring(x, 1) == "1") {          // … if this bit is set
                                // Adding 2^b sets the bit, because each bit is visited once and
                                // starts at zero.
                                n[i] = (byte)(n[i] + Math.Pow(2, b)); // … set corresponding bit in BigInt
                            }
                        }

                        break;

                    case "h":

                        k = 0;              // decrement from right until out of hexidecimal digits
                        for (x = (a.Length - 1) ; x >= 0 ; x--) {
                            // Hex uses the same scan and placement as octal, with 4 bits per
                            // digit. Letters were lowered in a, so "&hFF" also passes the check
                            // and puts 15 at bit 0 and 15 at bit 4, giving 255.
                            if (a.Substring(x, 1).IndexOfAny("0123456789abcdef".ToCharArray()) == -1) {
                                k = x + 1;
                                break;
                            }
                        }

                        j = 0;              // convert remaining digits as hex values
                        for (x = (a.Length - 1) ; x >= k ; x--) {
                            //-- can use parseInt here since hex digits are < 16
                            c = Int32.Parse(a.Substring(x, 1), System.Globalization.NumberStyles.HexNumber);

                            if (c != 0) {
                                q.Clear();
                                q.PutAt(c, j);
                                _Add(q);
                            }

                            j = j + 4;
                            if (j > size) {
                                // Digits left of the word that are not zeros don't fit it.
                                if (a.Substring(k, x - k).Trim('0').Length > 0) {
                                    pfvLossOfPrecision = true;
                                }
                                break;
                            }
                        }

                        break;
                } // end switch

            } else { // Decimal
                // Decimal has no prefix. k is found as in the radix cases, so only the trailing
                // run of digits is read and anything before it, including a leading minus, is
                // skipped.
                k = 0;

                for (x = (s.Length - 1) ; x >= 0 ; x--) {
                    if (s.Substring(x, 1).IndexOfAny("0123456789".ToCharArray()) == -1) {
                        k = x + 1;
                        break;
                    }
                }

                // n10 holds 10 to the power of the current digit position, ten is the constant
                // multiplier, and one is used for the two's complement negation below. All three
                // are at the widened width.
                BigInt n10  = new BigInt(size + 8, mode);
                BigInt ten  = new BigInt(size + 8, mode);
                BigInt one  = One(size + 8);

                n10.n[0] = 1;
                ten.n[0] = 10;

                // Each digit is multiplied by its place value and added. For "123" at size 8, the
                // loop adds 3, then 2 × 10, then 1 × 100, giving 123, while n10 reaches 1000,
                // which still fits in 16 bits.
                for (x = (s.Length - 1) ; x >= k ; x--) {
                    int y = int.Parse(s.Substring(x, 1));
                    if (y != 0) {
                        q.Clear();
                        q.n[0] = (byte)y;
                        q.Multiply(n10, bitSize);
                        _Add(q);
                    }
                    n10.Multiply(ten, bitSize);
                    // Parsing stops and LossOfPrecision is set as soon as the place value itself
                    // overflows the widened width.
                    if (n10.Overflow) {
                        pfvLossOfPrecision = true;
                        break;  // Get out of loop if overflow
                    }
                }

                // Negative number if - extension symbol
                if (s.StartsWith("-")) {
                    // Negation happens at the widened width, so the extra byte holds sign bits
                    // that the check below compares. OnesComp stops at the complement and TwosComp
                    // adds one. Unsigned mode also takes the complement.
                    OnesComplement(bitSize);
                    if (mode == ArithMode.TwosComp) {
                        this._Add(one);
                    }
                }

            }

            // Truncate any extra bits created by rounding
            q = Copy();
            // q, copied just before, keeps the widened value while this is cut to size. Because
            // SetSize only shrinks here, it does no sign extension.
            SetSize(size);

            // Check for loss of precision. Whether or not bits beyond
            // "size" were set before truncation indicates precision
            // lost in fitting number in this many bit fields. A signed
            // negative number fits when its sign extends back to them.
            if (s.StartsWith("-") && mode != ArithMode.Unsigned ? !this.Equals(q) : q.MaxBit() != MaxBit()) {
                // At size 8 in TwosComp, "-128" widens to 0xFF80 and truncates to 0x80, which
                // sign-extends back to 0xFF80, so it fits. "-129" gives 0xFF7F, truncates to 0x7F
                // and does not fit. "256" gives 0x0100 and truncates to 0, whose top bit differs,
                // so loss is flagged.
                pfvLossOfPrecision = true;
            }

            // Minimum negative numbers are significant in all leading bits
            if (s.StartsWith("-") && mode == ArithMode.Unsigned) {
                // In Unsigned mode, zero bytes are set to 0xFF from lastByte downward until the
                // first nonzero byte. Byte 0 is never changed.
                for (i = lastByte ; i > 0 ; i--) {
                    if (n[i] != 0) {
                        break;
                    }
                    n[i] = 0xff;
                }
            }
        }

        #endregion

        #region Class Properties

        /// <summary>
        /// Each flag keeps its value until an operation writes it again or Clear resets it, so read
        /// it right after the operation of interest.
        /// </summary>
        public bool Overflow {
            get {
                return pfvOverflow;
            }
        }

        public bool CarryBit {
            get {
                return pfvCarryBit;
            }
        }

        public bool LossOfPrecision {
            get {
                return pfvLossOfPrecision;
            }
        }

        public ArithMode BIArithMode {
            get {
                return pfvArithMode;
            }
            set {
                // Changing the mode only reinterprets the existing bytes. No bits change.
                pfvArithMode = value;
            }
        }

        public int WordSize {
            get {
                return bitSize;
            }
            set {
                // SetSize resizes the value, sign-extends a negative signed value, and updates
                // bitSize and lastByte.
                SetSize(value);
                bitSize = value;
            }
        }

        public byte[] ByteArray {
            get {
                // This returns the internal array itself, so writes through it change this value
                // and are not masked.
                return n;
            }
            set {
                // This replaces the array without changing WordSize or lastByte. Methods index n
                // from 0 to lastByte, so the new array needs at least lastByte + 1 bytes.
                n = value;
            }
        }

        #endregion

        #region Class Mathmatical Prototypes

        /// <summary>
        /// The operator and static wrappers leave x unchanged. They work on a copy that keeps the
        /// mode and flags of x, and a size of 0 means the wider of the two widths.
        /// </summary>
        public static BigInt operator +( BigInt x, BigInt y ) {
            BigInt s = x.Copy();
            s.Add(y, 0);
            return s;
        }

        public static BigInt Add( BigInt x, BigInt y ) {
            BigInt s = x.Copy();
            s.Add(y, 0);
            return s;
        }

        public static BigInt Add( BigInt x, BigInt y, int size ) {
            BigInt s = x.Copy();
            s.Add(y, size);
            return s;
        }

        /// <summary>
        /// Adds y in place at width s, which is the given size or else the wider operand's width.
        /// Both operands are first set to s, sign-extending, and their signs saved. They are then
        /// padded with zero bytes, so the carry out of bit s - 1 lands at bit s instead of being
        /// lost.
        /// </summary>
        public void Add( BigInt y, int size ) {
            int s;
            BigInt q;
            bool X, Y;

            q = y.Copy();

            if (size > 0) {
                s = size;
            } else {
                s = Math.Max(this.bitSize, q.bitSize);
            }

            SetSize(s);
            q.SetSize(s);

            // Signs are read at width s before padding. After AddPadding, SignBit would read a
            // zero padding bit instead.
            X = SignBit();
            Y = q.SignBit();

            // RoundUp adds at least one whole byte above bit s - 1; for example, s = 8 pads to 16
            // bits. q is padded to the same width because _Add reads y.n up to this value's
            // lastByte.
            AddPadding(RoundUp(s));
            q.AddPadding(this.bitSize);

            _Add(q);
            // Any bit at or above s can only be the carry. At s = 8, 0xFF + 0x01 = 0x100, so
            // MaxBit is 8 and CarryBit is set.
            pfvCarryBit = (MaxBit() >= s);
            switch (BIArithMode) {
                case ArithMode.Unsigned:
                    pfvOverflow = pfvCarryBit;
                    break;
                case ArithMode.OnesComp:
                    // This is the end-around carry: in one's complement the carry out is added
                    // back into bit 0. At s = 8, -1 (0xFE) + 2 gives 0x100, and adding the carry
                    // gives 0x101, which is cut to 0x01.
                    if (pfvCarryBit) {
                        _Add(BigInt.One(bitSize));
                    }
                    pfvOverflow = false;
                    // The overflow test is the same as for TwosComp below, but it reads the result
                    // after the end-around carry.
                    if (X) {
                        if (Y && !BitTest(s - 1) && pfvCarryBit) {
                            pfvOverflow = true;
                        }
                    } else {
                        if (!Y && BitTest(s - 1) && !pfvCarryBit) {
                            pfvOverflow = true;
                        }
                    }
                    break;
                case ArithMode.TwosComp:
                    pfvOverflow = false;
                    // Signed overflow occurs when two negatives give a nonnegative result, or two
                    // nonnegatives give a negative one. At s = 8, 0x70 + 0x20 = 0x90 reads
                    // negative with no carry, so Overflow is set.
                    if (X) {
                        if (Y && !BitTest(s - 1) && pfvCarryBit) {
                            pfvOverflow = true;
                        }
                    } else {
                        if (!Y && BitTest(s - 1) && !pfvCarryBit) {
                            pfvOverflow = true;
                        }
                    }
                    break;
            }

            // Drops the padding byte and the carry bit, leaving an s-bit result.
            SetSize(s);
        }

        /// <summary>
        /// Adds the bytes of y with carry over bytes 0 to lastByte. The carry out of the top byte
        /// is dropped, so the sum wraps, and Mask then clears bits above bitSize. y needs at least
        /// lastByte + 1 bytes. No flags are set.
        /// </summary>
        private void _Add( BigInt y ) {
            int c = 0, r;
            for (int j = 0 ; j <= lastByte ; j++) {
                r = n[j] + y.n[j] + c;
                n[j] = (byte)(r % 256);
                c = r / 256;
            }
            Mask();
        }

        public static BigInt operator -( BigInt x, BigInt y ) {
            BigInt s = x.Copy();
            s.Subtract(y, 0);
            return s;
        }

        public static BigInt Subtract( BigInt x, BigInt y ) {
            BigInt s = x.Copy();
            s.Subtract(y, 0);
            return s;
        }

        public static BigInt Subtract( BigInt x, BigInt y, int size ) {
            BigInt s = x.Copy();
            s.Subtract(y, size);
            return s;
        }

        /// <summary>
        /// Mirrors Add, with the same widening, sign capture and padding, but it tracks a borrow in
        /// place of the carry.
        /// </summary>
        public void Subtract( BigInt y, int size ) {
            int s;
            BigInt q;
            bool X, Y;

            q = y.Copy();

            if (size > 0) {
                s = size;
            } else {
                s = Math.Max(this.bitSize, q.bitSize);
            }

            SetSize(s);
            q.SetSize(s);

            X = SignBit();
            Y = q.SignBit();

            AddPadding(RoundUp(s));
            q.AddPadding(this.bitSize);

            _Subtract(q);
            // A borrow wraps the padded value, so bits at and above s turn on. At s = 8, padded to
            // 16 bits, 0x01 - 0x02 gives 0xFFFF and CarryBit is set.
            pfvCarryBit = MaxBit() >= s;

            switch (BIArithMode) {
                case ArithMode.Unsigned:
                    pfvOverflow = pfvCarryBit;
                    break;
                case ArithMode.OnesComp:
                    // This is the end-around borrow: in one's complement the borrow takes one more
                    // from the result. At s = 8, 1 - 2 gives 0xFFFF and then 0xFFFE, whose low
                    // byte 0xFE is -1 in one's complement.
                    if (pfvCarryBit) {
                        _Subtract(BigInt.One(bitSize));
                    }
                    pfvOverflow = false;
                    if (X) {
                        if (!Y && !BitTest(s - 1) && !pfvCarryBit) {
                            pfvOverflow = true;
                        }
                    } else {
                        if (Y && BitTest(s - 1) && pfvCarryBit) {
                            pfvOverflow = true;
                        }
                    }
                    break;
                case ArithMode.TwosComp:
                    pfvOverflow = false;
                    // Overflow occurs when a negative minus a nonnegative yields a nonnegative, or
                    // a nonnegative minus a negative yields a negative with a borrow. At s = 8,
                    // 0x80 - 0x01 gives 0x7F and sets Overflow, and so does 0x7F - 0xFF.
                    if (X) {
                        if (!Y && !BitTest(s - 1) && !pfvCarryBit) {
                            pfvOverflow = true;
                        }
                    } else {
                        if (Y && BitTest(s - 1) && pfvCarryBit) {
                            pfvOverflow = true;
                        }
                    }
                    break;
            }
            SetSize(s);
        }

        /// <summary>
        /// Subtracts byte by byte with borrow. A borrow out of the top byte is dropped, so the
        /// difference wraps, and Mask clears bits above bitSize. y needs at least lastByte + 1
        /// bytes. No flags are set.
        /// </summary>
        private void _Subtract( BigInt y ) {
            int r;
            int c = 0;
            for (int j = 0 ; j <= lastByte ; j++) {
                r = n[j] - y.n[j] - c;
                if (r < 0) {
                    r = r + 256;
                    c = 1;
                } else {
                    c = 0;
                }
                n[j] = (byte)r;
            }
            Mask();
        }

        public static BigInt operator *( BigInt x, BigInt y ) {
            BigInt result = x.Copy();
            result.Multiply(y, 0);
            return result;
        }

        public static BigInt Multiply( BigInt x, BigInt y ) {
            BigInt result = x.Copy();
            result.Multiply(y, 0);
            return result;
        }

        public static BigInt Multiply( BigInt x, BigInt y, int size ) {
            BigInt result = x.Copy();
            result.Multiply(y, size);
            return result;
        }

        public void Multiply( BigInt y, int size ) {
            int s, partial;
            BigInt x, q, r;
            bool signChange = false;

            x = this.Copy();
            q = y.Copy();

            if (size > 0) {
                s = size;
            }
            else {
                s = Math.Max(this.bitSize, q.bitSize);
            }

            // Operands are sign-extended to the padded width before AbsoluteValue, so the most
            // negative s-bit value still has a representable magnitude. The width holds the whole
            // product, so no high part or carry is lost. At s = 8, -128 becomes 0xFFFF80 and then
            // 0x000080.
            SetSize(RoundUp(2 * s));
            x.SetSize(this.bitSize);
            q.SetSize(this.bitSize);

            // r is scratch space for one byte product placed at its byte offset.
            r = new BigInt(this.bitSize, this.pfvArithMode);

            // Clear empties the accumulator and resets all three flags, so the Overflow below
            // comes only from this product.
            Clear();

            // A zero operand returns zero at width s with the flags cleared.
            if (x.IsZero() || q.IsZero()) {  // Check for zero value
                SetSize(s);
                return;
            }

            if (this.pfvArithMode != ArithMode.Unsigned) {   // If signed numbers, then
                if (x.SignBit() ^ q.SignBit()) {             // one number is negative
                    signChange = true;  // Number negative if operands have
                }                           // opposite sign
                x.AbsoluteValue();
                q.AbsoluteValue();
            }

            // This is schoolbook multiplication on magnitudes, one byte pair at a time. A byte
            // product is at most 255 × 255 = 65025, which PutAt spreads over byte i + j and the
            // next. For example, 0x0102 × 0x03 adds 6 at byte 0 and 3 at byte 1, giving 0x0306.
            for (int i = 0 ; i <= x.MaxByte() ; i++) {
                for (int j = 0 ; j <= q.MaxByte() ; j++) {
                    partial = x.n[i] * q.n[j];
                    if (partial != 0) {
                        // The product of bytes i and j belongs at byte i + j. The width above holds
                        // every such byte, so the branch that drops one and marks Overflow is a guard.
                        if (i + j <= lastByte) { // Truncate if necessary
                            r.Clear();
                            r.PutAt(partial, (i + j) * 8);
                            this._Add(r);
                        }
                        else {
                            pfvOverflow = true;
                        }
                    }
                }
            }

            if (!pfvOverflow) {
                // Magnitude bits at or above s mean the unsigned product does not fit.
                pfvOverflow = MaxBit() >= s;
            }

            // The value shrinks to s before the sign is applied, so ChangeSign negates at the
            // result width.
            SetSize(s);
            if (signChange) {
                ChangeSign();
            }
            // A signed product that does not keep the sign of the operands is out of range. At
            // s = 8, 64 * 2 gives 0x80, which reads -128, while -64 * 2 is -128 in two's complement.
            // In one's complement a magnitude of all ones negates to 0, which is out of range too.
            if (this.pfvArithMode != ArithMode.Unsigned && SignBit() != signChange) {
                pfvOverflow = true;
            }
        }

        public static BigInt operator /( BigInt x, BigInt y ) {
            BigInt result = x.Copy();
            result.Divide(y, 0);
            return result;
        }

        public static BigInt Divide( BigInt x, BigInt y ) {
            BigInt result = x.Copy();
            result.Divide(y, 0);
            return result;
        }

        public static BigInt Divide( BigInt x, BigInt y, int size ) {
            BigInt result = x.Copy();
            result.Divide(y, size);
            return result;
        }

        /// <summary>
        /// Divides in place by base-256 long division on magnitudes, then negates the quotient when
        /// the operand signs differ. Division by zero, or by -0 in OnesComp, gives zero with
        /// Overflow set, and a nonzero remainder sets CarryBit.
        /// </summary>
        public void Divide( BigInt y, int size ) {
            int s, i, j, k, mb_p, mb_divisor;
            BigInt p, q, r, minuend, divisor;
            bool signChange = false;

            divisor = y.Copy();
            p = this.Copy();

            if (size > 0) {
                s = size;
            }
            else {
                s = Math.Max(p.bitSize, divisor.bitSize);
            }

            // this, p and divisor are all set to the padded width with sign extension. This gives
            // the most negative dividend or divisor a magnitude that fits after AbsoluteValue.
            this.SetSize(RoundUp(s));
            p.SetSize(bitSize);
            divisor.SetSize(bitSize);

            q = new BigInt(bitSize, this.pfvArithMode);
            r = new BigInt(bitSize, this.pfvArithMode);

            // The value is left zero at width s. Clear resets the other flags before Overflow is
            // set.
            if (AbsoluteValue(divisor).IsZero()) {
                SetSize(s);
                Clear();
                pfvOverflow = true;
                return;
            }

            if (this.pfvArithMode != ArithMode.Unsigned) {  // If signed numbers, then
                if (p.SignBit() ^ divisor.SignBit()) {       // one number is negative
                    signChange = true;  // Number negative if operands have
                }                           // opposite sign
                p.AbsoluteValue();
                divisor.AbsoluteValue();
            }

            // A magnitude smaller than the divisor gives a quotient of 0. CarryBit then marks the
            // nonzero remainder, as in 2 / 5.
            if (p.IsLess(divisor)) {
                SetSize(s);
                Clear();
                if (!p.IsZero()) {
                    pfvCarryBit = true;
                }
                return;
            }

            // Method of Subtraction (Radix 100 Elementary Division)
            // Radix high estimate method: trial subtraction with guessing

            Clear();
            // From here on, this accumulates the quotient and p holds the running remainder. Trace
            // for 1000 / 3: p = 0x03E8, and the window is byte 1, which is 3. Digit 1 goes to byte
            // 1 (256) and p drops by 768 to 232. Next the window is 232, digit 77 goes to byte 0,
            // and p becomes 1. The quotient is 333 and CarryBit is set.
            mb_divisor = divisor.MaxByte();
            while (true) {
                if (p.IsLess(divisor)) {
                    break;
                }
                mb_p = p.MaxByte();
                minuend = new BigInt(bitSize, this.pfvArithMode);
                // minuend is the top mb_divisor + 1 bytes of p, the same byte length as the
                // divisor.
                for (i = 0 ; i <= mb_divisor ; i++) {
                    minuend.n[i] = p.n[i + mb_p - mb_divisor];
                }

                j = mb_divisor;
                // If the window is still below the divisor, one more byte is taken and the
                // quotient byte moves one place lower. This happens only when p has more
                // significant bytes than divisor; otherwise the window is p itself and
                // p >= divisor. So the index below never goes negative.
                if (minuend.IsLess(divisor)) {

                    for (i = 0 ; i <= mb_divisor + 1 ; i++) {
                        minuend.n[i] = p.n[i + mb_p - mb_divisor - 1];
                    }
                    j = mb_divisor + 1;
                }

                // Binary Search for estimate
                // Estimated partial divisor is higher than actual answer
                // p = p - [divisor * Beta^(p_MaxByte() - MaxByte(divisor)) * factor]
                // Find value of factor by squeezing factor range:
                // factor is less than radix point by the maximum byte distance 
                // between p and divisor
                // factor is greater than zero
                i = 128; // Binary value 10000000
                q = new BigInt(bitSize, this.pfvArithMode);

                // Binary search for the largest byte i with divisor * i <= minuend. Starting at 128
                // and moving by 64, 32, ..., 1 reaches any value from 1 to 255. The check after the
                // loop steps down once more if the value is still too large, which allows 0.
                // Example: divisor = 3, minuend = 10 goes 128, 64, 32, 16, 8, 4, 2, 3, so i = 3.
                for (k = 6 ; k >= 0 ; k--) {
                    q.n[0] = (byte)i;
                    r = Multiply(divisor, q);
                    if (r.IsGreater(minuend)) {
                        i = i - (int)(Math.Pow(2.0, k));
                    }
                    else {
                        i = i + (int)(Math.Pow(2.0, k));
                    }
                }
                q.n[0] = (byte)i;
                r = Multiply(divisor, q);
                if (r.IsGreater(minuend)) {
                    i--;
                }
                r.Clear();

                // put in place partial quotent
                r.PutAt(i, (mb_p - j) * 8);
                // The quotient byte i is added at byte mb_p - j, which is the distance from byte 0
                // to the low end of the window.
                this._Add(r);

                // perform partial divison
                q.Clear();
                // The same byte position is used to subtract divisor × i × 256^(mb_p - j) from the
                // remainder. The search above keeps divisor × i at most the window, so the
                // subtraction stays nonnegative.
                q.n[mb_p - j] = (byte)i;
                r = Multiply(divisor, q);
                p._Subtract(r);

                // The digit just placed went to byte 0, so no lower quotient bytes remain.
                if (mb_p - j <= 0) {
                    break;
                }
            }

            pfvCarryBit = !p.IsZero();
            // Overflow compares the quotient magnitude against s before truncation.
            pfvOverflow = MaxBit() >= s;
            SetSize(s);

            if (signChange) {
                ChangeSign();
            }
            // As in Multiply: at s = 8, -128 / -1 gives 0x80, which reads -128.
            if (this.pfvArithMode != ArithMode.Unsigned && SignBit() != signChange) {
                pfvOverflow = true;
            }
        }

        public static BigInt operator %( BigInt x, BigInt y ) {
            return Remainder(x, y, 0);
        }

        public static BigInt Mod( BigInt x, BigInt y ) {
            return Remainder(x, y, 0);
        }

        public static BigInt Mod( BigInt x, BigInt y, int size ) {
            return Remainder(x, y, size);
        }

        public static BigInt Remainder( BigInt x, BigInt y ) {
            return Remainder(x, y, 0);
        }

        /// <summary>
        /// Returns x mod y with the sign of the dividend: -7 % 2 gives -1, and 7 % -2 gives 1.
        /// Division by zero, or by -0 in OnesComp, returns zero with Overflow set. The loop is the
        /// same base-256 long division as Divide, keeping only the running remainder.
        /// </summary>
        public static BigInt Remainder( BigInt x, BigInt y, int size ) {
            int s, i, j, k, mb_p, mb_divisor;
            BigInt p, q, r, minuend, divisor, result;
            bool negative = false;

            p = x.Copy();
            divisor = y.Copy();

            if (size > 0) {
                s = size;
            } else {
                s = Math.Max(p.bitSize, divisor.bitSize);
            }

            // result starts as a padded-width scratch value and later holds the running remainder.
            // p and divisor are sign-extended to that width.
            result = new BigInt(RoundUp(s), x.pfvArithMode);
            p.SetSize(result.bitSize);
            divisor.SetSize(result.bitSize);

            q = new BigInt(result.bitSize, x.pfvArithMode);
            r = new BigInt(result.bitSize, x.pfvArithMode);

            if (AbsoluteValue(divisor).IsZero()) {
                result.SetSize(s);
                result.Clear();
                result.pfvOverflow = true;
                return result;
            }

            if (x.pfvArithMode != ArithMode.Unsigned) {  // If signed numbers, then

                // The result takes the sign of the dividend; the divisor's sign does not affect it.
                if (x.SignBit()) {             // one number is negative
                    negative = true;  // Number negative if operands have
                }
                p.AbsoluteValue();
                divisor.AbsoluteValue();
            }

            // When the magnitude is already below the divisor, it is the remainder. For example,
            // -3 % 5 gives 3, and ChangeSign restores the sign to give -3.
            if (p.IsLess(divisor)) {
                p.SetSize(s);
                if (negative) {
                    p.ChangeSign();
                }
                return p;
            }

            // For 1000 % 3, the passes subtract 768 and then 231, leaving 1.
            result = p.Copy();
            // Method of Subtraction (Radix 100 Elementary Division)
            // Radix high estimate method: trial subtraction with guessing

            mb_divisor = divisor.MaxByte();
            while (true) {
                if (result.IsLess(divisor)) {
                    break;
                }
                mb_p = result.MaxByte();
                minuend = new BigInt(result.bitSize, x.pfvArithMode);
                for (i = 0 ; i <= mb_divisor ; i++) {
                    minuend.n[i] = result.n[i + mb_p - mb_divisor];
                }

                j = mb_divisor;
                if (minuend.IsLess(divisor)) {

                    for (i = 0 ; i <= mb_divisor + 1 ; i++) {
                        minuend.n[i] = result.n[i + mb_p - mb_divisor - 1];
                    }
                    j = mb_divisor + 1;
                }

                // Estimated partial divisor is higher than actual answer
                // p = p - [divisor * Beta^(p_MaxByte() - MaxByte(divisor)) * factor]
                // Find value of factor by squeezing factor range:
                // 1) factor is less than radix point by the maximum byte distance between p and
                //    divisor
                // 2) factor is greater than zero
                i = 128; // Binary value 10000000
                q.Clear();

                for (k = 6 ; k >= 0 ; k--) {
                    q.n[0] = (byte)i;
                    r = Multiply(divisor, q);
                    if (r.IsGreater(minuend)) {
                        i = (int)(i - Math.Pow(2.0, k));
                    }
                    else {
                        i = (int)(i + Math.Pow(2.0, k));
                    }
                }
                q.n[0] = (byte)i;
                r = Multiply(divisor, q);
                if (r.IsGreater(minuend)) {
                    i--;
                }
                q.Clear();

                // put in place partial quotent
                q.n[mb_p - j] = (byte)i;
                r = Multiply(divisor, q);
                result._Subtract(r);

                if (mb_p - j <= 0) {
                    break;
                }
            }

            // Truncating before ChangeSign negates the remainder at width s.
            result.SetSize(s);

            if (negative) {
                result.ChangeSign();
            }

            return result;
        }

        public static BigInt Power( BigInt x, BigInt y ) {
            BigInt result = x.Copy();

            result.Power(y, 0);

            return result;
        }

        public static BigInt Power( BigInt x, BigInt y, int size ) {
            BigInt result = x.Copy();

            result.Power(y, size);

            return result;
        }

        /// <summary>
        /// Raises this to the power y by repeated multiplication, calling Multiply once for each
        /// unit of the exponent above one. For example, 3 ^ 4 multiplies by 3 three times, giving
        /// 9, 27 and 81.
        /// </summary>
        public void Power( BigInt y, int size ) {
            int s;
            bool overflowed = false;
            BigInt x = this.Copy();
            BigInt p = y.Copy();

            if (size > 0) {
                s = size;
            }
            else {
                s = Math.Max(x.bitSize, p.bitSize);
            }

            // The work is done at the padded width, sign-extended, with x as the fixed base and p
            // as the exponent counter.
            this.SetSize(RoundUp(s));

            x.SetSize(this.bitSize);
            p.SetSize(this.bitSize);

            BigInt one = One(this.bitSize);

            // An exponent of 0 gives 1, including 0 ^ 0, because this test comes before the
            // zero-base test.
            if (p.IsZero()) {
                Clear();
                n[0] = 1;
                SetSize(s);
                return;
            }

            // An exponent of 1, or a base of 1, returns the base unchanged, truncated to s.
            if (p.Equals(one)) {
                SetSize(s);
                return;
            }

            if (x.Equals(one)) {
                SetSize(s);
                return;
            }

            // A zero base gives 0, and so does a negative exponent in a signed mode. No flag is
            // set.
            if (IsZero() || (p.SignBit() && (this.pfvArithMode != ArithMode.Unsigned))) {
                SetSize(s);
                Clear();
                return;
            }

            p._Subtract(one);
            while (!p.IsZero()) {
                Multiply(x, bitSize);
                // Multiply clears Overflow at its start, so a flag raised in an earlier step would
                // be lost. overflowed keeps it across the loop.
                if (pfvOverflow) {
                    overflowed = true;
                }
                p._Subtract(one);
            }

            pfvOverflow = overflowed || (MaxBit() >= s);
            SetSize(s);

        }

        public static BigInt SquareRoot( BigInt x ) {
            BigInt result = x.Copy();
            result.SquareRoot(0);
            return result;
        }

        public static BigInt SquareRoot( BigInt x, int size ) {
            BigInt result = x.Copy();
            result.SquareRoot(size);
            return result;
        }

        /// <summary>
        /// Finds the integer square root by Heron's iteration. The value itself is the first guess;
        /// each step computes y = original / guess and takes (guess + y) / 2 as the next guess,
        /// until the guess is no longer above y.
        /// </summary>
        public void SquareRoot( int size ) {
            BigInt x, y;
            int s;
            bool signBit = SignBit();

            if (size > 0) {
                s = size;
            }
            else {
                s = this.bitSize;
            }

            this.SetSize(RoundUp(s));

            // Zero, and negative values in signed modes, give zero with Overflow set.
            if (this.IsZero() || ((this.pfvArithMode != ArithMode.Unsigned) & signBit)) {
                SetSize(s);
                Clear();
                pfvOverflow = true;
                return;
            }

            x = this.Copy();
            y = new BigInt(this.bitSize, this.pfvArithMode);
            y.n[0] = 1;

            // Trace for 10: quotients 1, 2 and 3 move the guess from 10 to 5, then 3, then 3. The
            // guess 3 is not above the last quotient 3, so the loop ends.
            while (this.IsGreater(y)) {
                y = Divide(x, this);
                this._Add(y);
                // RightShift without SaveSign halves the sum. At the padded width, the sum's top
                // bit is clear.
                RightShift(1, false, this.bitSize);
            }

            y = Multiply(this, this);
            y._Subtract(x);
            // CarryBit marks an inexact root; for 10, 3 × 3 - 10 is nonzero.
            pfvCarryBit = !y.IsZero();
            SetSize(s);
        }

        #endregion

        #region Bitwise Operators

        public static BigInt operator &( BigInt x, BigInt y ) {
            BigInt result = x.Copy();
            result.BitwiseAnd(y, 0);
            return result;
        }

        public static BigInt BitwiseAnd( BigInt x, BigInt y ) {
            BigInt result = x.Copy();
            result.BitwiseAnd(y, 0);
            return result;
        }

        public static BigInt BitwiseAnd( BigInt x, BigInt y, int size ) {
            BigInt result = x.Copy();
            result.BitwiseAnd(y, size);
            return result;
        }

        /// <summary>
        /// The result width is the given size or else the wider operand's width. The copy of y is
        /// widened or cut to match, with sign extension in signed modes, and then the bytes are
        /// combined one by one. BitwiseOr and Xor below follow the same steps.
        /// </summary>
        public void BitwiseAnd( BigInt y, int size ) {
            BigInt r = y.Copy();

            SetSize((size > 0) ? size : Math.Max(this.bitSize, r.bitSize));
            r.SetSize(this.bitSize);

            for (int j = 0 ; j <= lastByte ; j++) {
                n[j] = (byte)(this.n[j] & r.n[j]);
            }
        }

        public static BigInt operator |( BigInt x, BigInt y ) {
            BigInt result = x.Copy();
            result.BitwiseOr(y, 0);
            return result;
        }

        public static BigInt BitwiseOr( BigInt x, BigInt y ) {
            BigInt result = x.Copy();
            result.BitwiseOr(y, 0);
            return result;
        }

        public static BigInt BitwiseOr( BigInt x, BigInt y, int size ) {
            BigInt result = x.Copy();
            result.BitwiseOr(y, size);
            return result;
        }

        public void BitwiseOr( BigInt y, int size ) {

            BigInt r = y.Copy();

            SetSize((size > 0) ? size : Math.Max(this.bitSize, r.bitSize));
            r.SetSize(this.bitSize);

            for (int j = 0 ; j <= lastByte ; j++) {
                n[j] = (byte)(this.n[j] | r.n[j]);
            }
        }

        public static BigInt operator ~( BigInt x ) {
            BigInt result = x.Copy();
            result.OnesComplement(0);
            return result;
        }

        public static BigInt OnesComplement( BigInt x ) {
            BigInt result = x.Copy();
            result.OnesComplement(0);
            return result;
        }

        public static BigInt OnesComplement( BigInt x, int size ) {
            BigInt result = x.Copy();
            result.OnesComplement(size);
            return result;
        }

        /// <summary>
        /// Flips each bit, and Mask then clears any bits above the width that the flip turned on in
        /// the top byte. At 8 bits, 0x05 becomes 0xFA, which is -5 in OnesComp. With a size of 0,
        /// the width is kept.
        /// </summary>
        public void OnesComplement( int size ) {
            int j;

            if (size > 0) {
                SetSize(size);
            }

            for (j = 0 ; j <= lastByte ; j++) {
                n[j] = (byte)(255 - this.n[j]);
            }

            Mask();
        }

        public static BigInt operator ^( BigInt x, BigInt y ) {
            BigInt r = x.Copy();
            r.Xor(y, 0);
            return r;
        }

        public static BigInt Xor( BigInt x, BigInt y ) {
            BigInt r = x.Copy();
            r.Xor(y, 0);
            return r;
        }

        public static BigInt Xor( BigInt x, BigInt y, int size ) {
            BigInt r = x.Copy();
            r.Xor(y, size);
            return r;
        }

        public void Xor( BigInt y, int size ) {
            BigInt r = y.Copy();

            SetSize((size > 0) ? size : Math.Max(this.bitSize, r.bitSize));
            r.SetSize(this.bitSize);

            for (int j = 0 ; j <= lastByte ; j++) {
                n[j] = (byte)(this.n[j] ^ r.n[j]);
            }
        }

        public static BigInt operator <<( BigInt x, int distance ) {
            BigInt result = x.Copy();
            result.LeftShift(distance, 0);
            return result;
        }

        public static BigInt LeftShift( BigInt x, int distance ) {
            BigInt result = x.Copy();
            result.LeftShift(distance, 0);
            return result;
        }

        public static BigInt LeftShift( BigInt x, int distance, int size ) {
            BigInt result = x.Copy();
            result.LeftShift(distance, size);
            return result;
        }

        /// <summary>
        /// Shifts left one bit per pass, for distance passes. Zeros enter at bit 0, and CarryBit
        /// ends as the last bit pushed out of the top. At 8 bits, 0xC0 shifted by 1 gives 0x80 with
        /// CarryBit set.
        /// </summary>
        public void LeftShift( int distance, int size ) {
            int i, j, c;
            BigInt r;

            if (size > 0) {
                SetSize(size);
            }

            // A distance of 0 or less changes nothing, not even CarryBit.
            if (distance <= 0) {
                return;
            }

            for (i = 1 ; i <= distance ; i++) {
                r = this.Copy();

                this.pfvCarryBit = this.SignBit();
                c = 0;

                for (j = 0 ; j <= lastByte ; j++) {
                    int p = r.n[j] * 2 + c;     // 2 is left-shift by one
                    n[j] = (byte)(p % 256);
                    c = p / 256;
                }
            }

            // Bits carried into the top byte above the width stay there during the passes and are
            // cleared only here.
            Mask();
        }

        // C# right shift divides by 2^d not by 2
        // Right shifts will maintain sign information
        // when doing signed integer values

        public static BigInt operator >>( BigInt x, int distance ) {
            BigInt result = x.Copy();
            result.RightShift(distance, false, 0);
            return result;
        }

        public static BigInt RightShift( BigInt x, int distance ) {
            BigInt result = x.Copy();
            result.RightShift(distance, false, 0);
            return result;
        }

        public static BigInt RightShift( BigInt x, int distance, int size ) {
            BigInt result = x.Copy();
            result.RightShift(distance, false, size);
            return result;
        }

        /// <summary>
        /// Shifts right one bit per pass, with CarryBit taking bit 0 before each pass. Each byte
        /// receives the low bit of the byte above it into its bit 7, read from the copy r so the
        /// source bits are those from before the pass. The top byte receives 0.
        /// </summary>
        public void RightShift( int distance, bool SaveSign, int size ) {
            int j, c;
            BigInt r;
            bool signBit;

            if (size > 0) {
                SetSize(size);
            }

            if (distance <= 0) {
                return;
            }

            for (int i = 1 ; i <= distance ; i++) {
                r = this.Copy();

                this.pfvCarryBit = ((r.n[0] & 1) > 0);
                signBit = SignBit();
                c = 0;

                for (j = lastByte ; j >= 0 ; j--) {
                    if (j < lastByte) {
                        if ((r.n[j + 1] & 1) > 0) {
                            c = 128;
                        }
                        else {
                            c = 0;
                        }
                    }
                    n[j] = (byte)(r.n[j] / 2 | c);
                }

                // With SaveSign in a signed mode, the sign bit is put back after each pass, making
                // an arithmetic shift. At 8 bits, 0x80 shifted by 1 gives 0xC0 instead of 0x40.
                // The operator and static wrappers pass false.
                if (SaveSign && signBit && this.pfvArithMode != ArithMode.Unsigned) {
                    BitSet(bitSize - 1);
                }
            }

        }

        public static BigInt RotateRight( BigInt x, int distance, bool WithCarry, bool StartingCarry, int size ) {
            BigInt result = x.Copy();
            result.RotateRight(distance, WithCarry, StartingCarry, size);
            return result;
        }

        /// <summary>
        /// Works like RightShift, but the bit entering at the top is the bit just rotated out of
        /// bit 0. With WithCarry, it is instead StartingCarry on the first pass and then the bit
        /// pushed out by the pass before. At 8 bits, 0x01 rotated right by 1 without carry gives
        /// 0x80 with CarryBit set.
        /// </summary>
        public void RotateRight( int distance, bool WithCarry, bool StartingCarry, int size ) {
            int j, c;
            BigInt r;

            if (size > 0) {
                SetSize(size);
            }

            if (distance <= 0) {
                return;
            }

            for (int i = 1 ; i <= distance ; i++) {
                r = this.Copy();

                this.pfvCarryBit = ((r.n[0] & 1) > 0);
                c = 0;

                for (j = lastByte ; j >= 0 ; j--) {
                    if (j < lastByte) {
                        if ((r.n[j + 1] & 1) > 0) {
                            c = 128;
                        }
                        else {
                            c = 0;
                        }
                    }
                    n[j] = (byte)(r.n[j] / 2 | c);
                }

                if (WithCarry) {
                    if (StartingCarry) {
                        BitSet(bitSize - 1);
                    }
                }
                else {
                    if ((r.n[0] & 1) > 0) {
                        BitSet(bitSize - 1);
                    }
                }
                // Hands the carry on to the next pass. It is read only when WithCarry is set.
                StartingCarry = this.pfvCarryBit;
            }
        }

        public static BigInt RotateLeft( BigInt x, int distance, bool WithCarry, bool StartingCarry, int size ) {
            BigInt result = x.Copy();
            result.RotateLeft(distance, WithCarry, StartingCarry, size);
            return result;
        }

        /// <summary>
        /// Works in place without a copy, because bytes are processed upward and c carries the old
        /// top bit of the byte below. The bit entering at bit 0 is the old sign bit, or the running
        /// carry with WithCarry. At 8 bits, 0x81 rotated left by 1 gives 0x03.
        /// </summary>
        public void RotateLeft( int distance, bool WithCarry, bool StartingCarry, int size ) {
            int j, c;

            if (size > 0) {
                SetSize(size);
            }

            if (distance <= 0) {
                return;
            }

            for (int i = 1 ; i <= distance ; i++) {
                pfvCarryBit = this.SignBit();
                c = 0;

                for (j = 0 ; j <= lastByte ; j++) {
                    int k = n[j] * 2 + c;       // 2 is left-shift by one
                    n[j] = (byte)(k % 256);
                    c = k / 256;
                }

                if (WithCarry) {
                    if (StartingCarry) {
                        BitSet(0);
                    }
                }
                else {
                    if (this.pfvCarryBit) {
                        BitSet(0);
                    }
                }
                StartingCarry = this.pfvCarryBit;
            }
            Mask();
        }

        #endregion

        #region Boolean Operators

        /// <summary>
        /// In OnesComp, all ones (negative zero) does not count as zero here.
        /// </summary>
        public bool IsZero() {
            for (int j = 0 ; j <= lastByte ; j++) {
                if (n[j] != 0) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// == and != go through the static Equals, which treats two nulls as equal and a single
        /// null as unequal before calling Compare.
        /// </summary>
        public static bool operator ==( BigInt x, BigInt y ) {
            return BigInt.Equals(x, y);
        }

        public static bool operator !=( BigInt x, BigInt y ) {
            return !BigInt.Equals(x, y);
        }

        public override bool Equals( object obj ) {
            if (obj == null) {
                return false;
            }

            BigInt bi = obj as BigInt;
            // The cast to object makes this a reference test rather than a call to the overloaded
            // ==.
            if ((object)bi == null) {
                return false;
            }

            if (Compare(this, bi) == 0) {
                return true;
            } else {
                return false;
            }

        }

        public override int GetHashCode() {
            // Equal values hash alike: Compare widens them, and so does ToLong on a copy.
            return Copy().ToLong().GetHashCode();
        }

        public static bool Equals( BigInt x, BigInt y ) {

            if ((object)x == null && (object)y == null) {
                return true;
            }

            if (((object)x == null) || ((object)y == null)) {
                return false;
            }

            if (Compare(x, y) == 0) {
                return true;
            } else {
                return false;
            }
        }

        public bool Equals( BigInt y ) {

            // This == is the overloaded operator. For a null y, it reaches the static Equals with
            // two nulls, which returns true, so this method returns false.
            if (y == null) {
                return false;
            }

            if (Compare(this, y) == 0) {
                return true;
            }
            else {
                return false;
            }
        }

        public static bool operator <( BigInt x, BigInt y ) {
            if (Compare(x, y) == -1) {
                return true;
            } else {
                return false;
            }
        }

        public bool IsLess(BigInt y) {
            if (Compare(this, y) == -1) {
                return true;
            } else {
                return false;
            }
        }

        public static bool operator <=( BigInt x, BigInt y ) {
            if (Compare(x, y) <= 0) {
                return true;
            } else {
                return false;
            }
        }

        public bool IsLessOrEqual(BigInt y) {
            if (Compare(this, y) <= 0) {
                return true;
            } else {
                return false;
            }
        }

        public static bool operator >( BigInt x, BigInt y ) {
            if (Compare(x, y) == 1) {
                return true;
            } else {
                return false;
            }
        }

        public bool IsGreater(BigInt y) {
            if (Compare(this, y) == 1) {
                return true;
            } else {
                return false;
            }
        }

        public static bool operator >=( BigInt x, BigInt y ) {
            if (Compare(x, y) >= 0) {
                return true;
            } else {
                return false;
            }
        }

        public bool IsGreaterOrEqual(BigInt y) {
            if (Compare(this, y) >= 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns exactly -1, 0 or 1, which the operators test for. The narrower operand is
        /// widened on a copy, with sign extension in signed modes, and the mode of x decides
        /// whether signs count. With different signs the negative one is less; otherwise bytes are
        /// compared from the top as unsigned, which also orders same-sign signed values. For
        /// example, 8-bit 0xFF against 16-bit 1 widens to 0xFFFF and is less.
        /// </summary>
        public static int Compare( BigInt x, BigInt y ) {
            BigInt p = x.Copy();
            BigInt q = y.Copy();

            if (p.bitSize > q.bitSize) {
                q.SetSize(p.bitSize);
            }
            if (q.bitSize > p.bitSize) {
                p.SetSize(q.bitSize);
            }

            if (x.pfvArithMode != ArithMode.Unsigned) {
                bool X = p.SignBit();
                bool Y = q.SignBit();
                if (X ^ Y) {
                    if (Y) {
                        return 1;
                    }
                    return -1;
                }
            }

            for (int j = p.lastByte ; j >= 0 ; j--) {
                if (p.n[j] > q.n[j]) {
                    return 1;
                }
                else if (p.n[j] < q.n[j]) {
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Defining true and false, together with &amp; and |, lets a BigInt appear in conditions
        /// and in &amp;&amp; and || chains, where nonzero counts as true.
        /// </summary>
        public static bool operator true( BigInt x ) {
            return !x.IsZero();
        }

        public static bool operator false( BigInt x ) {
            return x.IsZero();
        }

        public bool IsTrue {
            get {
                return !IsZero();
            }
        }

        #endregion

        #region  To Other Numerical Types ...

        /// <summary>
        /// Returns the low 32 bits as an int, sign-extending a narrower value in signed modes.
        /// LossOfPrecision is set on this when the 32-bit copy, widened back by Compare, differs.
        /// For example, a 40-bit 0x0100000000 becomes 0 and sets the flag.
        /// </summary>
        public int ToInteger() {
            BigInt q;
            q = Copy();
            q.SetSize(32);
            pfvLossOfPrecision = !this.Equals(q);
            // n is least significant first, which is what BitConverter reads on little-endian
            // machines, so big-endian ones reverse it.
            if (BitConverter.IsLittleEndian == false) {
                Array.Reverse(q.n);
            }
            return BitConverter.ToInt32(q.n, 0);
        }

        /// <summary>
        /// Follows the same steps as ToInteger at 64 bits.
        /// </summary>
        public long ToLong() {
            BigInt q;
            q = Copy();
            q.SetSize(64);
            pfvLossOfPrecision = !this.Equals(q);
            if (BitConverter.IsLittleEndian == false) {
                Array.Reverse(q.n);
            }
            return BitConverter.ToInt64(q.n, 0);
        }

        /// <summary>
        /// Goes through ToLong, so only the low 64 bits count and LossOfPrecision is set the same
        /// way.
        /// </summary>
        public double ToDouble() {
            return this.ToLong();
        }

        #endregion

        #region Implicit/Explicit Conversions ...

        /// <summary>
        /// Convert short to BigInt
        /// </summary>
        /// <example>
        /// BigInt a = 100;
        /// </example>
        /// <param name="s"></param>
        /// <returns></returns>
        public static implicit operator BigInt( Int16 s ) {
            // Overload resolution sends the short to the int constructor. Any short fits in 16
            // bits, so no precision is lost.
            return new BigInt(s, 16, BigInt.ArithMode.TwosComp);
        }

        /// <summary>
        /// Convert int to BigInt
        /// </summary>
        /// <example>
        /// BigInt a = 100;
        /// </example>
        /// <param name="i"></param>
        /// <returns></returns>
        public static implicit operator BigInt( Int32 i ) {
            return new BigInt(i, 32, BigInt.ArithMode.TwosComp);
        }

        /// <summary>
        /// Convert long to BigInt
        /// </summary>
        /// <example>
        /// BigInt a = 100;
        /// </example>
        /// <param name="l"></param>
        /// <returns></returns>
        public static implicit operator BigInt( Int64 l ) {
            return new BigInt(l, 64, BigInt.ArithMode.TwosComp);
        }

        /// <summary>
        /// Convert double to BigInt
        /// </summary>
        /// <example>
        /// BigInt a = (BigInt)100.45
        /// </example>
        /// <param name="d"></param>
        /// <returns></returns>
        public static explicit operator BigInt( double d ) {
            // Truncates the fraction into 16 bits. Bytes dropped above that width, other than the
            // sign bytes of a negative value, set LossOfPrecision.
            return new BigInt(d, 16, BigInt.ArithMode.TwosComp);
        }

        #endregion

        #region To String Conversions ...

        public override string ToString() {
            // The &H prefix is the one the string constructor recognises, so the text parses back
            // to the same bits when given the same size.
            return "&H" + this.ToStringHex();
        }

        // ToStringHex assumes two's complement

        public string ToStringHex() {

            int h;
            int digits;
            StringBuilder result = new StringBuilder();

            // Prints one digit per 4 bits, rounding up, with leading zeros kept: 32 bits give 8
            // digits and 12 bits give 3. Negative values print their raw bits; for example, 8-bit
            // -1 prints as ff.
            digits = (bitSize - 1) / 4;
            for (int x = 0 ; x <= digits ; x++) {
                h = GetAt(x * 4, 4);
                if (h > 9) {
                    // 0x61 is the character a, so values 10 to 15 print as lowercase letters.
                    result.Insert(0, (char)(0x61 + h - 10));
                }
                else {
                    result.Insert(0, h.ToString());
                }
            }

            return (result.ToString());
        }

        public string ToStringBin() {
            return ToStringBin(false);
        }

        /// <summary>
        /// Builds every stored byte, top first, then keeps only the last bitSize digits, plus one
        /// space per byte gap when padding, so the bits above the width are dropped. At 12 bits,
        /// padded output is four digits, a space, then eight digits.
        /// </summary>
        public string ToStringBin( bool pad ) {
            StringBuilder result = new StringBuilder();
            int padCount = 0;

            for (int j = lastByte ; j >= 0 ; j--) {
                for (int i = 7 ; i >= 0 ; i--) {
                    if (((byte)Math.Pow(2.0, i) & n[j]) > 0) {
                        result.Append("1");
                    }
                    else {
                        result.Append("0");
                    }
                }
                if (j != 0) {
                    if (pad == true) {
                        result.Append(" ");
                        padCount++;
                    }
                }
            }

            string s;
            if (pad == true) {
                s = result.ToString().Substring(result.Length - (bitSize + padCount), bitSize + padCount);
            } else {
                s = result.ToString().Substring(result.Length - bitSize, bitSize);
            }

            return s;

        }

        public string ToStringOct() {

            int h;
            int digits;
            StringBuilder result = new StringBuilder();

            // Prints one digit per 3 bits, rounding up, so 32 bits give 11 digits. GetAt reads two
            // bytes at a time, so digits that straddle a byte boundary come out whole.
            digits = (bitSize - 1) / 3;
            for (int j = 0 ; j <= digits ; j++) {
                h = GetAt(j * 3, 3);
                result.Insert(0, h.ToString());
            }
            return (result.ToString());
        }

        // Convert 1's complements to decimal, then add a negative sign.

        public string ToStringDec() {

            int i;
            int D;
            BigInt q, r;
            bool minus;
            StringBuilder result = new StringBuilder();

            // Works on a copy widened to the padded width and turned into its magnitude, so even
            // the most negative value has one. At 8 bits, 0x80 becomes 0xFF80, then 0x0080, and
            // prints as -128.
            q = this.Copy();
            q.SetSize(RoundUp(bitSize));
            r = new BigInt(q.bitSize, this.pfvArithMode);

            minus = false;

            switch (this.pfvArithMode) {

                case ArithMode.OnesComp:
                    if (SignBit()) {
                        minus = true;
                        q.OnesComplement(q.bitSize);
                    }
                    break;
                case ArithMode.TwosComp:
                    if (SignBit()) {
                        minus = true;
                        q.OnesComplement(q.bitSize);
                        q._Add(One(q.bitSize));
                    }
                    break;
                case ArithMode.Unsigned:
                    break;
            }
            // Prints a fixed count of digits, floor(bitSize / 3.33333333) + 1, with leading zeros.
            // At 8 bits that is 3 digits, so 5 prints as 005. Each pass takes the remainder by 10
            // as the next digit, right to left, then divides by 10.
            D = (int)(Math.Floor(bitSize / 3.33333333)) + 1;
            r.n[0] = 10;
            for (i = 1 ; i <= D ; i++) {
                int v = Remainder(q, r).n[0];
                result.Insert(0, (String.Format("{0}", v)));
                q = Divide(q, r);
            }

            if (minus)
                result.Insert(0, "-");

            return result.ToString();
        }

        #endregion

        #region Private Utility Methods

        /// <summary>
        /// Always two's complement. _Add and _Subtract read only bytes, so the width must cover the
        /// caller's lastByte but the mode does not matter there.
        /// </summary>
        public static BigInt One( int size ) {
            BigInt result = new BigInt(size, ArithMode.TwosComp);
            result.n[0] = 1;
            return result;
        }

        /// <summary>
        /// Split a BigInt into an array of two halfs. The halfs
        /// have bit sizes the same as half the original number.
        /// </summary>
        /// Returns a BigInt[] array containing two halfs of the original value
        /// that this method was called with.
        /// <returns>Array of type BigInt</returns>
        public BigInt[] Split() {
            // Splits an even width into two halves of half the width, low half first; 16-bit
            // 0xABCD gives 0xCD and 0xAB. Odd widths throw. Each half copies its low (halfSize -
            // 1) / 8 + 1 bytes and is masked, and the high half is taken after a logical right
            // shift by halfSize.
            int halfSize, iters;
            BigInt lowHalf;
            BigInt highHalf;
            BigInt y;

            BigInt[] result = new BigInt[2];

            if ((bitSize % 2) > 0) {
                throw new Exception("Bit size is not divisible by two");
            }
            halfSize = bitSize / 2;
            iters = (halfSize - 1) / 8;

            lowHalf = new BigInt(halfSize, pfvArithMode);
            highHalf = new BigInt(halfSize, pfvArithMode);

            for (int i = 0 ; i <= iters ; i++) {
                lowHalf.n[i] = this.n[i];
            }
            lowHalf.Mask();

            y = this.Copy();
            y.RightShift(halfSize, false, bitSize);
            for (int i = 0 ; i <= iters ; i++) {
                highHalf.n[i] = y.n[i];
            }
            highHalf.Mask();

            // Set each half in the returned array; first item is
            // the low order half, second is the high order half

            result[0] = lowHalf;
            result[1] = highHalf;

            return result;
        }

        /// <summary>
        /// Sets bits ones from the top of the width (LeftJustify) or from bit 0. Three bits at size
        /// 8 give 0xE0 or 0x07. SetSize uses the left form for sign extension, and AbsoluteValue
        /// uses a 1-bit mask to spot the most negative value.
        /// </summary>
        public static BigInt CreateMask( int bits, bool LeftJustify, int size, ArithMode mode ) {
            BigInt result = new BigInt(size, mode);
            if (LeftJustify) {
                for (int j = result.bitSize - 1 ; j >= result.bitSize - bits ; j--) {
                    result.BitSet(j);
                }
            }
            else {
                for (int j = 0 ; j <= bits - 1 ; j++) {
                    result.BitSet(j);
                }
            }

            return result;

        }

        /// <summary>
        /// Shifts x left until its highest set bit reaches the top bit, and returns the shifted
        /// value with the shift count as a BigInt of the same width and mode as x. For 16-bit
        /// 0x0010, MaxBit is 4, so it shifts 11 places to 0x8000. A zero value, whose MaxBit is
        /// also 0, shifts bitSize - 1 places.
        /// </summary>
        public static BigInt[] LeftJustify( BigInt x ) {
            BigInt[] result = new BigInt[2];
            int shifts;

            BigInt a = x.Copy();

            shifts = x.bitSize - x.MaxBit() - 1;
            a.LeftShift(shifts, x.bitSize);
            BigInt b = new BigInt(shifts, x.bitSize, x.pfvArithMode);

            result[0] = a;
            result[1] = b;

            return result;
        }

        public static BigInt AbsoluteValue( BigInt x ) {
            BigInt result = x.Copy();
            result.AbsoluteValue();
            return result;
        }

        /// <summary>
        /// Nonnegative and Unsigned values are left alone. OnesComp flips the bits, and TwosComp
        /// subtracts one and then flips; for example, 8-bit 0xFB (-5) becomes 0xFA and then 0x05.
        /// The most negative TwosComp value, with only the sign bit set, has no positive form, so
        /// it stays as it is and sets Overflow.
        /// </summary>
        public void AbsoluteValue() {

            if (!SignBit()) {
                return;
            }

            switch (pfvArithMode) {

                case ArithMode.Unsigned:
                    return;

                case ArithMode.OnesComp:
                    OnesComplement(bitSize);
                    break;

                case ArithMode.TwosComp:
                    BigInt q = BigInt.CreateMask(1, true, bitSize, ArithMode.Unsigned);
                    if (this.Equals(q)) {
                        pfvOverflow = true;
                        break;
                    }
                    _Subtract(BigInt.One(bitSize));
                    OnesComplement(bitSize);
                    break;
            }
        }

        /// <summary>
        /// Negates at the current width. In TwosComp both branches perform the same negation modulo
        /// 2^bitSize: 8-bit 5 flips to 0xFA and then becomes 0xFB, and zero flips to 0xFF and wraps
        /// back to 0. Unsigned values are negated the same way and Overflow is set. OnesComp only
        /// flips.
        /// </summary>
        public void ChangeSign() {
            if (SignBit()) {
                switch (pfvArithMode) {

                    case ArithMode.Unsigned:
                        _Subtract(BigInt.One(bitSize));
                        OnesComplement(bitSize);
                        pfvOverflow = true;
                        break;

                    case ArithMode.OnesComp:
                        OnesComplement(bitSize);
                        break;

                    case ArithMode.TwosComp:
                        _Subtract(BigInt.One(bitSize));
                        OnesComplement(bitSize);
                        break;
                }
            }
            else {
                switch (pfvArithMode) {

                    case ArithMode.Unsigned:
                        OnesComplement(bitSize);
                        _Add(One(bitSize));
                        pfvOverflow = true;
                        break;

                    case ArithMode.OnesComp:
                        OnesComplement(bitSize);
                        break;

                    case ArithMode.TwosComp:
                        OnesComplement(bitSize);
                        _Add(One(bitSize));
                        break;
                }
            }
        }

        /// <summary>
        /// Combine the two values passed in into the calling object.
        /// The value of the left hand operand is in the high-order
        /// bits and the right hand operand is in the low-order bits.
        /// </summary>
        /// <param name="Left_Hand"></param>
        /// <param name="Right_Hand"></param>
        public void Combine( BigInt Left_Hand, BigInt Right_Hand ) {
            // Builds a double-width value with Left_Hand in the high half and Right_Hand in the
            // low half, so 8-bit 0xAB and 0xCD give 16-bit 0xABCD. The widths must match, or it
            // throws.
            BigInt y;

            if (Left_Hand.bitSize != Right_Hand.bitSize) {
                throw new Exception("Bits sizes do not match");
            }

            this.SetSize(Left_Hand.bitSize * 2);
            this.Clear();

            for (int i = 0 ; i <= Right_Hand.lastByte ; i++) {
                n[i] = Right_Hand.n[i];
            }

            y = Left_Hand.Copy();
            y.SetSize(Left_Hand.bitSize * 2);
            // Shifting by the half width pushes out any sign extension that SetSize added, leaving
            // only the left value in the high half to OR over the copied right bytes.
            y.LeftShift(Left_Hand.bitSize, 0);

            for (int i = 0 ; i <= y.lastByte ; i++) {
                n[i] = (byte)(n[i] | y.n[i]);
            }
        }

        /// <summary>
        /// Replaces the value with the count of its set bits, at the same width; for example, 0xF0
        /// becomes 4.
        /// </summary>
        public void SumBits() {
            BigInt one, working;

            one = BigInt.One(bitSize);
            working = this.Copy();
            this.Clear();

            for (int j = lastByte ; j >= 0 ; j--) {
                for (int i = 7 ; i >= 0 ; i--) {
                    if ((working.n[j] & (byte)(Math.Pow(2.0, i))) > 0) {
                        this._Add(one);
                    }
                }
            }
        }

        /// <summary>
        /// Bit location lives in byte location / 8 at position location % 8. BitSet, BitClear and
        /// BitTest all ignore a location whose byte is past lastByte, and BitTest returns false for
        /// it.
        /// </summary>
        public void BitClear( int location ) {
            int i;
            byte k;
            i = location / 8;
            k = (byte)~(int)Math.Pow(2.0, location % 8);
            if (i <= lastByte) {
                this.n[i] &= k;
            }
        }

        public void BitSet( int location ) {
            int i;
            byte k;

            i = location / 8;
            k = (byte)(Math.Pow(2.0, location % 8));
            if (i <= lastByte) {
                this.n[i] |= k;
            }
        }

        public bool BitTest( int location ) {
            int i;
            byte k;
            i = location / 8;
            k = (byte)Math.Pow(2.0, location % 8);
            if ((i <= lastByte) && ((this.n[i] & k) > 0)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Makes a deep copy with a new byte array and the same width, mode and three flags.
        /// Operations work on copies so their operands keep their values.
        /// </summary>
        private BigInt Copy() {
            BigInt result;
            result = new BigInt();
            result.bitSize = this.bitSize;
            result.lastByte = this.lastByte;
            result.pfvArithMode = this.pfvArithMode;
            result.pfvCarryBit = this.pfvCarryBit;
            result.pfvLossOfPrecision = this.pfvLossOfPrecision;
            result.pfvOverflow = this.pfvOverflow;
            result.n = new byte[lastByte + 1];
            for (int j = 0 ; j <= lastByte ; j++) {
                result.n[j] = this.n[j];
            }
            return result;
        }

        /// <summary>
        /// Changes the width. Growing a negative value in a signed mode ORs in ones above the old
        /// width, so 8-bit 0x80 becomes 16-bit 0xFF80; otherwise the new bytes are zero. Shrinking
        /// drops whole bytes and Mask clears the rest, so 0x1234 at 12 bits becomes 0x234. The same
        /// width does nothing.
        /// </summary>
        private void SetSize( int size ) {
            BigInt mask = null;

            if (size != bitSize) {
                if (size > bitSize) {
                    // The sign is read before lastByte changes, while SignBit still points at the
                    // old top bit.
                    if (SignBit()) {
                        if (this.pfvArithMode != ArithMode.Unsigned) {
                            mask = CreateMask(size - bitSize, true, size, this.pfvArithMode);
                        }
                    }
                }
                lastByte = (size - 1) / 8;
                Array.Resize(ref n, (lastByte + 1));

                bitSize = size;

                Mask();
                if (mask != null) {
                    for (int i = 0 ; i <= lastByte ; i++) {
                        n[i] = (byte)(n[i] | mask.n[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Works like SetSize but never sign-extends, so new high bytes are zero. Add and Subtract
        /// rely on this so the bits above the old width hold only the carry or borrow.
        /// </summary>
        private void AddPadding( int size ) {
            lastByte = (size - 1) / 8;
            Array.Resize(ref n, (lastByte + 1));

            bitSize = size;
            Mask();
        }

        /// <summary>
        /// Returns the index of the highest set bit, scanning from the top. A zero value returns 0,
        /// the same as a value of 1, and the &gt;= s tests elsewhere treat both alike.
        /// </summary>
        private int MaxBit() {
            for (int j = lastByte ; j >= 0 ; j--) {
                for (int i = 7 ; i >= 0 ; i--) {
                    if ((n[j] & (byte)(Math.Pow(2.0, i))) > 0) {
                        return ((j * 8) + i);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Zeroes the bytes and resets all three flags but keeps the width and mode.
        /// </summary>
        private void Clear() {
            for (int i = 0 ; i <= lastByte ; i++) {
                n[i] = 0;
            }
            pfvCarryBit = false;
            pfvOverflow = false;
            pfvLossOfPrecision = false;
        }

        /// <summary>
        /// Returns the index of the highest nonzero byte, or 0 for zero. Multiply and Divide use it
        /// to skip leading zero bytes.
        /// </summary>
        private int MaxByte() {
            for (int j = lastByte ; j >= 0 ; j--) {
                if (n[j] != 0) {
                    return j;
                }
            }
            return 0;
        }

        /// <summary>
        /// Writes i shifted left by Location % 8 into byte Location / 8, and into the next byte
        /// when more than 8 bits are needed. It overwrites rather than adds, so callers Clear
        /// first. Digit 7 at bit 6 is 448, so byte 0 gets 0xC0 and byte 1 gets 1. With no next
        /// byte, the high part is dropped and Overflow is set.
        /// </summary>
        private void PutAt( int i, int Location ) {
            int p;
            long j;

            int dist = Location / 8;
            p = Location % 8;
            j = i * (long)(Math.Pow(2.0, p));
            n[dist] = (byte)(j % 256);

            // A 1 in the upper byte of j indicates a
            // byte overflow
            //
            if ((j > 255)) {
                if ((dist < lastByte)) {
                    n[dist + 1] = (byte)(j / 256);
                }
                else {
                    pfvOverflow = true;
                }
            }
        }

        /// <summary>
        /// Reads Length bits starting at bit Location, joining the byte with the next one so a
        /// field may cross a byte boundary. For example, Location 6 with Length 3 takes bits 6 to
        /// 8. A field must fit within the two bytes read.
        /// </summary>
        private int GetAt(int Location, int Length) {
            int x, ToBeCut;
            int j = Location / 8;

            ToBeCut = Location % 8;

            if (j < lastByte) {
                x = n[j] + (n[j + 1] * 256);
            }
            else {
                x = n[j];
            }

            return (int)(x / (Math.Pow(2.0, ToBeCut))) % (int)(Math.Pow(2.0, Length));
        }

        // AND upper byte with a byte whose bit widht is size % 8

        private void Mask() {
            // For a 12-bit value, (12 - 1) % 8 = 3 gives 2^3 × 2 - 1 = 15, so n[1] is ANDed with
            // 0x0F. Widths that are a multiple of 8 need no mask.
            int i;

            i = lastByte;
            if (bitSize == ((lastByte + 1) * 8)) {
                return;
            }
            byte b = (byte)((Math.Pow(2.0, (bitSize - 1) % 8)) * 2 - 1);
            n[i] &= b;
        }

        /// <summary>
        /// Reads bit bitSize - 1, which is position (bitSize - 1) % 8 of the top byte. It is read
        /// in every mode, including Unsigned, and callers decide what it means.
        /// </summary>
        private bool SignBit() {
            byte b;

            b = (byte)Math.Pow(2.0, (bitSize - 1) % 8);
            if ((n[lastByte] & b) > 0) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the width in whole bytes that holds bit_size plus at least one more byte: 8
        /// gives 16, 12 gives 24, and 32 gives 40. The extra byte takes carries, borrows and sign
        /// extension in the arithmetic methods.
        /// </summary>
        private static int RoundUp( int bit_size ) {
            return ((((bit_size - 1) / 8) + 2) * 8);
        }

        /// <summary>
        /// Copies little-endian bytes (byte 0 least significant) into a value of the given width.
        /// Bytes dropped above the width set LossOfPrecision unless they are zero, or 0xFF sign bytes
        /// when negative is true. When negative is true and the source is shorter than the target,
        /// the remaining high bytes are filled with 0xFF to sign-extend.
        /// </summary>
        private void Import( byte[] bytes, int size, bool negative ) {
            int i, j;
            bool loss = false;

            // this is still zero from the constructor chain, so SetSize only sets the width here.
            this.SetSize(size);

            // Copies the overlapping bytes. For 4 source bytes going into 16 bits, j = 1, and
            // bytes 2 and 3 are checked below.
            j = Math.Min(lastByte, bytes.Length - 1);
            for (i = 0 ; i <= j ; i++) {
                n[i] = bytes[i];
            }

            if (j < bytes.Length - 1) {
                for (i = j + 1 ; i < bytes.Length ; i++) {
                    // A negative value drops its sign bytes, 0xFF, without loss.
                    if (bytes[i] != (negative ? 0xff : 0)) {
                        loss = true;
                        break;
                    }
                }
            }

            pfvLossOfPrecision = loss;
            if (!pfvLossOfPrecision) {
                // This check runs before Mask, so stray bits at or above the width inside the top
                // byte still count. A negative value that fills the top byte must have ones there
                // from its sign bit up.
                if (negative && j == lastByte) {
                    i = (bitSize - 1) % 8;
                    pfvLossOfPrecision = (n[lastByte] >> i) != (0xff >> i);
                } else {
                    // Catches bits above the width within the top byte. At size 12, a byte 1 of
                    // 0x10 sets bit 12, so MaxBit is 12 and loss is flagged before Mask clears the
                    // bit.
                    pfvLossOfPrecision = this.MaxBit() >= this.bitSize;
                }
            }

            if ((((bytes.Length - 1) < lastByte) & negative)) {
                for (i = bytes.Length ; i <= lastByte ; i++) {
                    n[i] = 0xff;
                }
            }

            Mask();
        }

        #endregion

    }
}
