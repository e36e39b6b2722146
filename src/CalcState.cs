/*
 * Holds the whole state of an RPN calculator: mode settings, flags, numbered registers, an index
 * register, the four-level stack, last X, and program memory with its return stack. The
 * constructor reads the register count, the conversion-sync switch and the program length from
 * application settings, then fills every slot with defaults. The WordSize and ArithMode setters
 * pass a change into the existing values through ReSizeAll and ReArithAll before storing the new
 * setting. Serialize writes the state as an indented XML document, and Deserialize reads those
 * same element paths back by position. SyncValues reconciles each register's floating value with
 * its integer value when the operating mode changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace WRPN
{
    /// <summary>
    /// Every register here carries two views of its contents, a double FVal and a BigInt BiVal, and
    /// the methods below keep the BiVal width and sign mode in step with the calculator settings.
    /// </summary>
    public class CalcState
    {
        /// <summary>
        /// SyncValues tests only for Float; every other member counts as an integer mode there.
        /// </summary>
        public enum CalcOpMode
        {
            Float,
            Hex,
            Dec,
            Oct,
            Bin
        }

        /// <summary>
        /// Each value is an index into pfvFlags, so the numbering must match flagsArray in
        /// Serialize and stay below NUM_FLAGS.
        /// </summary>
        public enum CalcFlag
        {
            User0 = 0,
            User1 = 1,
            User2 = 2,

            LeadingZero = 3,
            Carry = 4,
            Overflow = 5
        }

        const int MIN_FLOAT = 0;
        /// <summary>
        /// Upper end of the ordinary precision range accepted by FloatPrecision.
        /// </summary>
        const int MAX_FLOAT = 9;
        /// <summary>
        /// The one value above MAX_FLOAT that FloatPrecision also accepts.
        /// </summary>
        const int KeyDp = 72;
        /// <summary>
        /// Smallest word size the WordSize setter will accept.
        /// </summary>
        const int MIN_WORD = 1;
        /// <summary>
        /// Length of pfvFlags and of the name array in Serialize; it equals the number of CalcFlag
        /// members.
        /// </summary>
        const int NUM_FLAGS = 6;

        private bool pfvSaveOnExit;
        private int pfvWordSize;
        private CalcOpMode pfvOpMode;
        private BigInt.ArithMode pfvArithMode;
        private int pfvFloatPrecision;
        private bool[] pfvFlags;
        /// <summary>
        /// Length is fixed at numRegs when constructed; the Serialize and Deserialize loops are
        /// bounded by numRegs, not by this array.
        /// </summary>
        private Register[] pfvReg;
        private Register pfvRegIndex;
        private CStack pfvStack;
        private Register pfvRegLastX;
        private int pfvPrgmPosition;
        private List<string> pfvPrgmMemory;
        /// <summary>
        /// Return addresses for program calls; Serialize and Deserialize take care to keep the same
        /// element on top.
        /// </summary>
        private Stack<int> pfvPrgmRetStack;
        private bool pfvPrgmRunning;

        /// <summary>
        /// These three settings are read once in the constructor, so a later settings change does
        /// not affect an existing instance.
        /// </summary>
        private int numRegs;
        private bool syncConv;
        private int numLines;

        #region Initialization functions
        /// <summary>
        /// Builds a default state: 16-bit words, two's-complement arithmetic, Float mode, precision
        /// 3, and only the LeadingZero flag set.
        /// </summary>
        public CalcState()
        {
            numRegs = Properties.Settings.Default.NumRegisters;
            syncConv = Properties.Settings.Default.SyncConversions;
            numLines = Properties.Settings.Default.PrgmMemoryLines;

            pfvFlags = new bool[NUM_FLAGS];
            pfvReg = new Register[numRegs];

            pfvSaveOnExit = true;
            pfvWordSize = 16;
            pfvOpMode = CalcOpMode.Float;
            pfvArithMode = BigInt.ArithMode.TwosComp;
            pfvFloatPrecision = 3;

            for (int i = 0; i < NUM_FLAGS; i++)
            {
                pfvFlags[i] = false;
            }
            pfvFlags[(int)CalcFlag.LeadingZero] = true;

            // Each register gets its own Register object so that later changes to one register's
            // BiVal do not touch another.
            for (int i = 0; i < numRegs; i++)
            {
                pfvReg[i] = new Register(pfvWordSize, pfvArithMode);
            }
            // ReSizeAll never touches this register, so it keeps its 64-bit width when WordSize
            // changes.
            pfvRegIndex = new Register(64, pfvArithMode); // Index register always 64-bit

            pfvStack = new CStack(pfvWordSize, pfvArithMode);

            pfvRegLastX = new Register(pfvWordSize, pfvArithMode);

            pfvPrgmPosition = 0;
            pfvPrgmMemory = new List<string>();
            pfvPrgmRetStack = new Stack<int>();
            pfvPrgmRunning = false;
        }
        #endregion

        #region Properties
        public bool SaveOnExit
        {
            get
            {
                return pfvSaveOnExit;
            }
            set
            {
                pfvSaveOnExit = value;
            }
        }

        public CalcOpMode OpMode
        {
            get
            {
                return pfvOpMode;
            }
            set
            {
                pfvOpMode = value;
            }
        }

        /// <summary>
        /// The setter converts existing values only when the mode actually changes, then records
        /// it.
        /// </summary>
        public BigInt.ArithMode ArithMode
        {
            get
            {
                return pfvArithMode;
            }
            set
            {
                if (pfvArithMode != value)
                {
                    ReArithAll(value);
                }
                pfvArithMode = value;
            }
        }

        public int FloatPrecision
        {
            get
            {
                return pfvFloatPrecision;
            }
            set
            {
                // Out-of-range values are ignored silently: 9 and 72 are stored, while 10 or -1
                // leave the precision unchanged.
                if ((value >= 0) && ((value <= MAX_FLOAT) || (value == KeyDp)))
                {
                    pfvFloatPrecision = value;
                }
            }
        }

        public int WordSize
        {
            get
            {
                return pfvWordSize;
            }
            set
            {
                // Values below MIN_WORD are ignored; setting the current size again stores it
                // without resizing anything.
                if (value >= MIN_WORD)
                {
                    if (pfvWordSize != value)
                    {
                        ReSizeAll(value);
                    }
                    pfvWordSize = value;
                }
            }
        }

        /// <summary>
        /// The getter returns the live array, so setting an element through it changes the
        /// calculator state directly.
        /// </summary>
        public bool[] Flags
        {
            get
            {
                return pfvFlags;
            }
            set
            {
                pfvFlags = value;
            }
        }

        public Register[] Reg
        {
            get
            {
                return pfvReg;
            }
            set
            {
                pfvReg = value;
            }
        }

        public Register RegIndex
        {
            get
            {
                return pfvRegIndex;
            }
            set
            {
                pfvRegIndex = value;
            }
        }

        public Register RegLastX
        {
            get
            {
                return pfvRegLastX;
            }
            set
            {
                pfvRegLastX = value;
            }
        }

        public int PrgmPosition
        {
            get
            {
                return pfvPrgmPosition;
            }
            set
            {
                // Accepts 0 through numLines inclusive; with numLines at 100, 100 is stored but
                // 101 is ignored.
                if ((value >= 0) && (value <= numLines))
                {
                    pfvPrgmPosition = value;
                }
            }
        }

        public List<string> PrgmMemory
        {
            get
            {
                return pfvPrgmMemory;
            }
            set
            {
                pfvPrgmMemory = value;
            }
        }

        public Stack<int> PrgmRetStack
        {
            get
            {
                return pfvPrgmRetStack;
            }
            set
            {
                pfvPrgmRetStack = value;
            }
        }

        public CStack Stack
        {
            get
            {
                return pfvStack;
            }
            set
            {
                pfvStack = value;
            }
        }

        public bool PrgmRunning
        {
            get
            {
                return pfvPrgmRunning;
            }
            set
            {
                pfvPrgmRunning = value;
            }
        }
        #endregion

        #region Load and save state
        /// <summary>
        /// Builds the XML with XmlDocument in memory and writes it through an indented
        /// XmlTextWriter into a string.
        /// </summary>
        public string Serialize()
        {
            StringWriter sw = new StringWriter();
            XmlTextWriter xWriter = new XmlTextWriter(sw);
            XmlDocument document = new XmlDocument();
            XmlNode node;
            XmlNode subnode;

            document.AppendChild(document.CreateXmlDeclaration("1.0", "UTF-8", "yes"));

            node = document.AppendChild(document.CreateElement("CalcState"));
            // Records the save time in the sortable "s" format.
            node.Attributes.Append(document.CreateAttribute("saved")).InnerText = DateTime.Now.ToString("s");
            // Writes the assembly's major and minor version as an XML comment rather than as an
            // element.
            node.AppendChild(document.CreateComment("WRPN CalcState v" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString()
                + "." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString()));

            // Lowercased so the booleans read as true or false; Convert.ToBoolean in Deserialize
            // accepts either case.
            node.AppendChild(document.CreateElement("SaveOnExit")).InnerText = pfvSaveOnExit.ToString().ToLower();
            node.AppendChild(document.CreateElement("WordSize")).InnerText = pfvWordSize.ToString();
            node.AppendChild(document.CreateElement("OpMode")).InnerText = pfvOpMode.ToString();
            node.AppendChild(document.CreateElement("ArithMode")).InnerText = pfvArithMode.ToString();
            node.AppendChild(document.CreateElement("FloatPrecision")).InnerText = pfvFloatPrecision.ToString();

            // Kept because node is reused below as the parent for each section.
            XmlNode root = node;

            // Order must follow the CalcFlag numbering, since flag i gets name i.
            string[] flagsArray = new string[] { "User0", "User1", "User2", "LeadingZero", "Carry", "Overflow" };
            node = root.AppendChild(document.CreateElement("Flags"));
            for (int i = 0; i < NUM_FLAGS; i++)
            {
                subnode = node.AppendChild(document.CreateElement("Flag"));
                subnode.InnerText = pfvFlags[i].ToString().ToLower();
                subnode.Attributes.Append(document.CreateAttribute("name")).InnerText = flagsArray[i];
            }

            // The first 32 registers are named 0 to F and then .0 to .F; any beyond that are named
            // by index, so register 40 becomes Reg40.
            string[] regsArray = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "A", "B", "C", "D", "E", "F",
                ".0", ".1", ".2", ".3", ".4", ".5", ".6", ".7", ".8", ".9", ".A", ".B", ".C", ".D", ".E", ".F" };
            node = root.AppendChild(document.CreateElement("Regs"));
            for (int i = 0; i < numRegs; i++)
            {
                subnode = node.AppendChild(document.CreateElement("Reg"));
                if (i < regsArray.Length)
                    subnode.Attributes.Append(document.CreateAttribute("name")).InnerText = regsArray[i];
                else
                    subnode.Attributes.Append(document.CreateAttribute("name")).InnerText = "Reg" + i.ToString();
                // FVal must come first and BiVal second, because Deserialize reads the children by
                // position and not by name.
                subnode.AppendChild(document.CreateElement("FVal")).InnerText = pfvReg[i].FVal.ToString();
                // The hex text is stored without a prefix; Deserialize adds "&H" before parsing
                // it.
                subnode.AppendChild(document.CreateElement("BiVal")).InnerText = pfvReg[i].BiVal.ToStringHex();
            }

            node = root.AppendChild(document.CreateElement("RegIndex"));
            node.AppendChild(document.CreateElement("FVal")).InnerText = pfvRegIndex.FVal.ToString();
            node.AppendChild(document.CreateElement("BiVal")).InnerText = pfvRegIndex.BiVal.ToStringHex();

            int n = 0;
            // There are four names, so the stack's ToArray must return at most four items; they
            // are named in the order ToArray returns them.
            string[] stackNames = new string[] { "T", "Z", "Y", "X" };
            node = root.AppendChild(document.CreateElement("Stacks"));
            foreach (Register item in pfvStack.ToArray())
            {
                subnode = node.AppendChild(document.CreateElement("Stack"));
                subnode.Attributes.Append(document.CreateAttribute("name")).InnerText = stackNames[n];
                subnode.AppendChild(document.CreateElement("FVal")).InnerText = item.FVal.ToString();
                subnode.AppendChild(document.CreateElement("BiVal")).InnerText = item.BiVal.ToStringHex();
                n++;
            }

            node = root.AppendChild(document.CreateElement("RegLastX"));
            node.AppendChild(document.CreateElement("FVal")).InnerText = pfvRegLastX.FVal.ToString();
            node.AppendChild(document.CreateElement("BiVal")).InnerText = pfvRegLastX.BiVal.ToStringHex();

            root.AppendChild(document.CreateElement("PrgmPosition")).InnerText = pfvPrgmPosition.ToString();

            n = 1;
            node = root.AppendChild(document.CreateElement("PrgmMemory"));
            foreach (string prgmline in pfvPrgmMemory)
            {
                subnode = node.AppendChild(document.CreateElement("Line"));
                // Program lines are numbered from 1 with three digits, so the seventh line is
                // named 007.
                subnode.Attributes.Append(document.CreateAttribute("name")).InnerText = n.ToString("000");
                subnode.InnerText = prgmline;
                n++;
            }

            n = 0;
            // Stack<int>.ToArray lists the top element first, so reversing it writes the bottom
            // first: pushes of 10 then 20 give 20,10, which is written as 10,20 and pushed back
            // with 20 on top.
            int[] stack = pfvPrgmRetStack.ToArray();
            Array.Reverse(stack);
            node = root.AppendChild(document.CreateElement("PrgmRetStack"));
            foreach (int retaddr in stack)
            {
                subnode = node.AppendChild(document.CreateElement("Return"));
                subnode.Attributes.Append(document.CreateAttribute("name")).InnerText = n.ToString();
                subnode.InnerText = retaddr.ToString();
                n++;
            }

            // Indentation must be set before WriteTo runs for it to apply.
            xWriter.Formatting = Formatting.Indented;
            document.WriteTo(xWriter);
            return sw.ToString();
        }

        /// <summary>
        /// Expects the layout that Serialize writes; a missing element makes SelectSingleNode
        /// return null, and bad text makes a parse throw, leaving any earlier fields already
        /// overwritten.
        /// </summary>
        public void Deserialize(string state)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(state);

            pfvSaveOnExit = Convert.ToBoolean(document.SelectSingleNode("CalcState/SaveOnExit").InnerText);
            // Word size and arithmetic mode go straight into the fields, skipping ReSizeAll and
            // ReArithAll; the values below are rebuilt with these settings instead.
            pfvWordSize = int.Parse(document.SelectSingleNode("CalcState/WordSize").InnerText);
            pfvOpMode = (CalcOpMode)Enum.Parse(typeof(CalcOpMode), document.SelectSingleNode("CalcState/OpMode").InnerText);
            pfvArithMode = (BigInt.ArithMode)Enum.Parse(typeof(BigInt.ArithMode), document.SelectSingleNode("CalcState/ArithMode").InnerText);
            pfvFloatPrecision = int.Parse(document.SelectSingleNode("CalcState/FloatPrecision").InnerText);

            XmlNodeList nodeList;
            XmlNode node;

            int n = 0;
            // Flags are taken in document order and their name attributes are ignored.
            foreach (XmlNode flagNode in document.SelectNodes("CalcState/Flags/Flag"))
            {
                pfvFlags[n] = Convert.ToBoolean(flagNode.InnerText);
                n++;
            }

            nodeList = document.SelectNodes("CalcState/Regs/Reg");
            // Extra registers in the file are dropped, and registers the file lacks keep their
            // current values.
            int regs = Math.Min(nodeList.Count, numRegs);
            for (int i = 0; i < regs; i++)
            {
                node = nodeList.Item(i);
                pfvReg[i].FVal = double.Parse(node.ChildNodes[0].InnerText);
                // Prepends "&H" to the bare hex text written by ToStringHex.
                pfvReg[i].BiVal = new BigInt("&H" + node.ChildNodes[1].InnerText, pfvWordSize, pfvArithMode);
            }

            node = document.SelectSingleNode("CalcState/RegIndex");
            pfvRegIndex.FVal = double.Parse(node.ChildNodes[0].InnerText);
            pfvRegIndex.BiVal = new BigInt("&H" + node.ChildNodes[1].InnerText, 64, pfvArithMode); // Register index is always 64-bits

            // Each stack entry becomes a new Register, pushed in document order.
            nodeList = document.SelectNodes("CalcState/Stacks/Stack");
            for (int i = 0; i < nodeList.Count; i++)
            {
                node = nodeList.Item(i);
                Register item = new Register
                {
                    FVal = double.Parse(node.ChildNodes[0].InnerText),
                    BiVal = new BigInt("&H" + node.ChildNodes[1].InnerText, pfvWordSize, pfvArithMode)
                };
                pfvStack.Push(item);
            }

            node = document.SelectSingleNode("CalcState/RegLastX");
            pfvRegLastX.FVal = double.Parse(node.ChildNodes[0].InnerText);
            pfvRegLastX.BiVal = new BigInt("&H" + node.ChildNodes[1].InnerText, pfvWordSize, pfvArithMode);

            // Assigned directly, so the range check in the PrgmPosition setter does not apply
            // here.
            pfvPrgmPosition = int.Parse(document.SelectSingleNode("CalcState/PrgmPosition").InnerText);

            nodeList = document.SelectNodes("CalcState/PrgmMemory/Line");
            // Clearing through the property and filling through the field act on the same list.
            PrgmMemory.Clear();
            if (nodeList != null)
            {
                for (int i = 0; i < nodeList.Count; i++)
                {
                    node = nodeList.Item(i);
                    pfvPrgmMemory.Add(node.InnerText);
                }
            }

            nodeList = document.SelectNodes("CalcState/PrgmRetStack/Return");
            // Pushing in document order restores the original top, because Serialize wrote the
            // return stack bottom first.
            PrgmRetStack.Clear();
            if (nodeList != null)
            {
                for (int i = 0; i < nodeList.Count; i++)
                {
                    node = nodeList.Item(i);
                    pfvPrgmRetStack.Push(int.Parse(node.InnerText));
                }
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// With syncConv set, it resizes every numbered register, last X and all four stack levels.
        /// Otherwise only last X and the stack are resized, each one switched to Unsigned first and
        /// then returned to the saved arithTemp mode. The index register is left alone in both
        /// cases.
        /// </summary>
        private void ReSizeAll(int size)
        {
            if (syncConv)
            {
                for (int i = 0; i < numRegs; i++)
                {
                    pfvReg[i].BiVal.WordSize = size;
                }
                pfvRegLastX.BiVal.WordSize = size;
                pfvStack.X.BiVal.WordSize = size;
                pfvStack.Y.BiVal.WordSize = size;
                pfvStack.Z.BiVal.WordSize = size;
                pfvStack.T.BiVal.WordSize = size;
            }
            else
            {
                BigInt.ArithMode arithTemp = pfvArithMode;
                pfvRegLastX.BiVal.BIArithMode = BigInt.ArithMode.Unsigned;
                pfvStack.X.BiVal.BIArithMode = BigInt.ArithMode.Unsigned;
                pfvStack.Y.BiVal.BIArithMode = BigInt.ArithMode.Unsigned;
                pfvStack.Z.BiVal.BIArithMode = BigInt.ArithMode.Unsigned;
                pfvStack.T.BiVal.BIArithMode = BigInt.ArithMode.Unsigned;
                pfvRegLastX.BiVal.WordSize = size;
                pfvStack.X.BiVal.WordSize = size;
                pfvStack.Y.BiVal.WordSize = size;
                pfvStack.Z.BiVal.WordSize = size;
                pfvStack.T.BiVal.WordSize = size;
                pfvRegLastX.BiVal.BIArithMode = arithTemp;
                pfvStack.X.BiVal.BIArithMode = arithTemp;
                pfvStack.Y.BiVal.BIArithMode = arithTemp;
                pfvStack.Z.BiVal.BIArithMode = arithTemp;
                pfvStack.T.BiVal.BIArithMode = arithTemp;
            }
        }

        /// <summary>
        /// Applies the new sign mode to every register's BiVal, including the index register,
        /// without changing word sizes.
        /// </summary>
        private void ReArithAll(BigInt.ArithMode mode)
        {
            for (int i = 0; i < numRegs; i++)
            {
                pfvReg[i].BiVal.BIArithMode = mode;
            }

            pfvRegLastX.BiVal.BIArithMode = mode;
            pfvRegIndex.BiVal.BIArithMode = mode;
            pfvStack.X.BiVal.BIArithMode = mode;
            pfvStack.Y.BiVal.BIArithMode = mode;
            pfvStack.Z.BiVal.BIArithMode = mode;
            pfvStack.T.BiVal.BIArithMode = mode;
        }

        /// <summary>
        /// With syncConv set, it copies every register one way: in Float mode BiVal is rebuilt from
        /// FVal, otherwise FVal is taken from BiVal.ToLong. With syncConv clear, it packs or
        /// unpacks only the X value as exponent and mantissa.
        /// </summary>
        public void SyncValues()
        {
            if (syncConv)
            {
                if (OpMode == CalcOpMode.Float)
                {
                    for (int i = 0; i < numRegs; i++)
                    {
                        pfvReg[i].BiVal = new BigInt(pfvReg[i].FVal, pfvWordSize, pfvArithMode);
                    }
                    pfvRegLastX.BiVal = new BigInt(pfvRegLastX.FVal, pfvWordSize, pfvArithMode);
                    pfvStack.X.BiVal = new BigInt(pfvStack.X.FVal, pfvWordSize, pfvArithMode);
                    pfvStack.Y.BiVal = new BigInt(pfvStack.Y.FVal, pfvWordSize, pfvArithMode);
                    pfvStack.Z.BiVal = new BigInt(pfvStack.Z.FVal, pfvWordSize, pfvArithMode);
                    pfvStack.T.BiVal = new BigInt(pfvStack.T.FVal, pfvWordSize, pfvArithMode);
                    // The index register is rebuilt at 64 bits rather than the current word size.
                    pfvRegIndex.BiVal = new BigInt(pfvRegIndex.FVal, 64, pfvArithMode);
                }
                else
                {
                    for (int i = 0; i < numRegs; i++)
                    {
                        pfvReg[i].FVal = pfvReg[i].BiVal.ToLong();
                    }
                    pfvRegLastX.FVal = pfvRegLastX.BiVal.ToLong();
                    pfvStack.X.FVal = pfvStack.X.BiVal.ToLong();
                    pfvStack.Y.FVal = pfvStack.Y.BiVal.ToLong();
                    pfvStack.Z.FVal = pfvStack.Z.BiVal.ToLong();
                    pfvStack.T.FVal = pfvStack.T.BiVal.ToLong();
                    pfvRegIndex.FVal = pfvRegIndex.BiVal.ToLong();
                }
            }
            else
            {
                if (OpMode == CalcOpMode.Float)
                {
                    // BigInt doesn't do floating point, so the value in X is split into
                    // a binary exponent (placed in X) and a signed mantissa (placed in Y).
                    pfvWordSize = 56;
                    long ei = 0;
                    long m = 0;
                    bool negative = false;
                    // A zero X leaves both exponent and mantissa at zero.
                    if (pfvStack.X.FVal != 0)
                    {
                        double fx = pfvStack.X.FVal;
                        if (fx < 0)
                        {
                            negative = true;
                            fx *= -1;
                        }

                        // The exponent is chosen so the mantissa lands near 2^32 and the cast
                        // truncates toward zero: for 1000, log2(1000/2^32) is about -22.03, giving
                        // ei = -22 and m = 1000 * 2^22 = 4194304000; for 1e10 it gives ei = 1 and
                        // m = 5000000000.
                        ei = (long)(Math.Log(fx / Math.Pow(2, 32)) / Math.Log(2));
                        m = (long)(fx / Math.Pow(2, ei));
                        // The sign goes on the mantissa only; the exponent's sign reflects the
                        // magnitude.
                        if (negative) m *= -1;
                    }
                    pfvStack.X.BiVal = new BigInt(ei, pfvWordSize, pfvArithMode);
                    pfvStack.Y.BiVal = new BigInt(m, pfvWordSize, pfvArithMode);
                }
                else
                {
                    // Clears the other floating values and rebuilds X as mantissa times
                    // 2^exponent, so Y = 4194304000 with X = -22 gives 1000. This reads Y's BiVal,
                    // not the FVal just zeroed.
                    pfvStack.Y.FVal = 0;
                    pfvStack.Z.FVal = 0;
                    pfvStack.T.FVal = 0;
                    pfvRegLastX.FVal = 0;
                    pfvStack.X.FVal = pfvStack.Y.BiVal.ToLong() * Math.Pow(2, pfvStack.X.BiVal.ToLong());
                }
            }
        }
        #endregion
    }
}
