/*
 * Turns the key codes of an RPN programmer's calculator into changes to a shared CalcState, and
 * builds what the display shows afterwards. Keys gather in a pending list until Parse finds a
 * whole instruction of prefix, key and argument. Press then records that instruction as a program
 * line in program mode, or hands it to Execute. Execute routes number keys to Entry and every
 * other key through Plain, Gold or Blue by prefix. ProcessKey is the entry point and runs each key
 * under one lock. An error raised by an instruction is held until the next key, which only clears
 * it, and Fill builds the DisplayPacket from the state left behind.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace WRPN
{
    /// <summary>
    /// The engine behind every key. fmMain hands it the GButton key codes, one press at a time;
    /// it works on the form's own CalcState and answers with the DisplayPacket to show.
    /// </summary>
    public class Calculator
    {
        #region Key codes
        /// <summary>
        /// Key codes 0 to 15 are the hex digit keys themselves, so throughout this class a code at
        /// or below 15 is read as its digit value; these constants name the other keys.
        /// </summary>
        private const int KEY_DIV = 16;
        private const int KEY_MUL = 32;
        private const int KEY_GSB = 33;
        private const int KEY_GTO = 34;
        private const int KEY_HEX = 35;
        private const int KEY_DEC = 36;
        private const int KEY_OCT = 37;
        private const int KEY_BIN = 38;
        private const int KEY_SUB = 48;
        private const int KEY_RS = 49;
        private const int KEY_SST = 50;
        private const int KEY_ROLL = 51;
        private const int KEY_XY = 52;
        private const int KEY_BSP = 53;
        private const int KEY_ENTER = 54;
        private const int KEY_ADD = 64;
        private const int KEY_ON = 65;
        private const int KEY_F = 66;
        private const int KEY_G = 67;
        private const int KEY_STO = 68;
        private const int KEY_RCL = 69;
        private const int KEY_DP = 72;
        private const int KEY_CHS = 73;

        // After STO, RCL, GTO and GSB the R/S and SST keys stand for (i) and I.
        private const int KEY_INDIRECT = KEY_RS;
        private const int KEY_INDEX = KEY_SST;
        #endregion

        #region Constants
        /// <summary>
        /// Any other precision is a digit from 0 to 9 and gives that many fixed decimals in
        /// Display.
        /// </summary>
        private const int SCI_PRECISION = 72;   // CalcState's KeyDp: FLOAT . asks for scientific display
        /// <summary>
        /// Windows and IntegerText cut the integer digits into windows of this width, so 64 binary
        /// digits with leading zeros make two windows.
        /// </summary>
        private const int WINDOW_DIGITS = 32;   // The widest text fmMain sizes its display for
        /// <summary>
        /// Gosub refuses a fifth pending return with Error 5.
        /// </summary>
        private const int MAX_RETURNS = 4;
        /// <summary>
        /// Flag numbers come as a digit key from 0 to F, so SF, CF and F? turn any number above
        /// this into Error 1.
        /// </summary>
        private const int MAX_FLAG = 5;
        /// <summary>
        /// Caps the keyed mantissa at ten digits, not counting sign or point, and sets how many
        /// digits Mantissa returns.
        /// </summary>
        private const int MAX_MANTISSA = 10;
        private const int INDEX_REGISTER = -2;  // RegisterNumber's answer for I
        /// <summary>
        /// RegisterNumber answers this when the number falls outside cs.Reg, and STO, RCL and the
        /// exchange keys then give Error 3.
        /// </summary>
        private const int NO_REGISTER = -1;

        /// <summary>
        /// Incomplete keeps the keys pending. Complete runs or records the instruction. Invalid
        /// drops the pending keys, and Press then presses the last key again on its own.
        /// </summary>
        private enum Parsed
        {
            Incomplete,
            Complete,
            Invalid
        }

        /// <summary>
        /// What a key waits for after it: a register (0-F, .0-.F, I, (i)), a label or a line (GTO),
        /// a label or I (GSB), a label alone (LBL), a display precision (FLOAT) or one digit.
        /// </summary>
        private enum ArgKind
        {
            None,
            Register,
            Goto,
            LabelOrIndex,
            Label,
            Precision,
            Digit
        }

        // Keys that leave stack lift as it was, as on the calculator: storing, changing modes and
        // flags, moving through programs and the brief displays.
        private static readonly HashSet<int> NeutralKeys = new HashSet<int>
        {
            KEY_STO, KEY_HEX, KEY_DEC, KEY_OCT, KEY_BIN, KEY_GTO, KEY_SST, KEY_RS,
            KEY_F << 8 | 0, KEY_F << 8 | 1, KEY_F << 8 | 2, KEY_F << 8 | 3, KEY_F << 8 | KEY_HEX,
            KEY_F << 8 | KEY_DEC, KEY_F << 8 | KEY_OCT, KEY_F << 8 | KEY_BIN, KEY_F << 8 | KEY_ROLL,
            KEY_F << 8 | KEY_XY, KEY_F << 8 | KEY_BSP, KEY_F << 8 | KEY_ENTER, KEY_F << 8 | KEY_RCL,
            KEY_F << 8 | KEY_DP,
            KEY_G << 8 | 4, KEY_G << 8 | 5, KEY_G << 8 | 6, KEY_G << 8 | KEY_GTO, KEY_G << 8 | KEY_RS,
            KEY_G << 8 | KEY_SST, KEY_G << 8 | KEY_XY, KEY_G << 8 | KEY_STO, KEY_G << 8 | KEY_RCL
        };

        // Keys that act at once in program mode instead of becoming a line.
        private static readonly HashSet<int> NonProgrammableKeys = new HashSet<int>
        {
            KEY_SST, KEY_BSP, KEY_G << 8 | KEY_RS, KEY_G << 8 | KEY_SST, KEY_F << 8 | 0,
            KEY_F << 8 | KEY_ROLL, KEY_F << 8 | KEY_BSP, KEY_F << 8 | KEY_DP
        };
        #endregion

        #region Private Vars
        /// <summary>
        /// The form owns this state and can change it between keys; in this class it is changed
        /// only inside pfvLock.
        /// </summary>
        private CalcState cs;
        /// <summary>
        /// Together with PrgmRunning this makes Running true, which lets tests and DSZ/ISZ skip a
        /// line and makes GSB push a return line.
        /// </summary>
        private bool pfvSingleStep;
        private readonly object pfvLock = new object();    // fmMain's run thread and UI thread key one at a time

        private List<int> pfvKeys;      // The keys of the instruction still being keyed
        private string pfvEntry;        // The digits being keyed into X, null when none are
        private string pfvExponent;     // The exponent digits after EEX, null without EEX
        /// <summary>
        /// The mode in force when the current number was started. Execute ends the entry once
        /// OpMode differs from it, and Display shows the keyed text only while the two match.
        /// </summary>
        private CalcState.CalcOpMode pfvEntryMode;
        /// <summary>
        /// True means the next number that is keyed, pasted or recalled lifts the stack. ENTER, CLx
        /// and a Backspace that empties the number set it false, so the next value overwrites X.
        /// </summary>
        private bool pfvStackLift;
        private bool pfvLiftBefore;     // Stack lift as it stood before the current instruction
        /// <summary>
        /// Toggled by g R/S. While it is set, Press stores instructions as lines instead of running
        /// them, and Display shows the current line.
        /// </summary>
        private bool pfvProgramMode;
        /// <summary>
        /// Holds the text "Error n". Fill shows it as AlternateText, and the next key does nothing
        /// but clear it.
        /// </summary>
        private string pfvError;
        /// <summary>
        /// Which 32-digit window of the integer display is shown, with 0 holding the lowest digits.
        /// Execute resets it to 0 for every instruction; only WINDOW and the &lt; and &gt; keys set
        /// it again.
        /// </summary>
        private int pfvWindow;
        #endregion

        #region Constructor
        public Calculator(CalcState cs)
        {
            this.cs = cs;
            pfvKeys = new List<int>();
            // Stack lift starts enabled, so the first digit keyed pushes the X that was already
            // there.
            pfvStackLift = true;
        }
        #endregion

        #region Public interface
        /// <summary>
        /// fmMain sets this before it runs one program line for SST, and clears it before every
        /// key from the face, so a line knows that it runs inside a program.
        /// </summary>
        public bool SingleStep
        {
            get { return pfvSingleStep; }
            set { pfvSingleStep = value; }
        }

        /// <summary>
        /// One key press. -1 presses nothing: it only builds the packet from the state as it
        /// stands, after fmMain changed it through a menu, a load or a paste.
        /// </summary>
        public DisplayPacket ProcessKey(int keyCode)
        {
            lock (pfvLock)
            {
                DisplayPacket p = new DisplayPacket();
                if (keyCode >= 0)
                {
                    // A snapshot of modes, word size, precision and flags, taken before the key so
                    // that a change can be detected after it.
                    string before = ModeSummary();
                    if (pfvError != null)
                    {
                        // The key that clears an error does nothing else, as on the calculator.
                        pfvError = null;
                        pfvKeys.Clear();
                    }
                    else
                    {
                        Press(keyCode, p);
                        // Beep is set only when this key raised the error; the key that clears an
                        // error leaves Beep false.
                        p.Beep = pfvError != null;
                    }

                    // The Mode menu only sets OpMode, so the other form of every value is kept
                    // current after each key.
                    cs.SyncValues();
                    // Tells the form to refresh its menu checks only when this key changed a mode,
                    // the word size, the precision or a flag.
                    p.MenuNeedsUpdating = before != ModeSummary();
                }
                // Fill runs for -1 too, so a change the form made directly still reaches the
                // display.
                return Fill(p);
            }
        }

        /// <summary>
        /// Edit > Paste: reads text as Edit > Copy left it (digits, base letter, window dots) in
        /// the current mode into X, as if it had been keyed. Text that can't be read throws.
        /// </summary>
        public void ImportRawDisplay(string text)
        {
            lock (pfvLock)
            {
                // Reads the text in the form IntegerText writes it, for example "1010 1100 .b.",
                // where the dots show that more digits lie on that side.
                string t = text.Trim();
                Register r;
                if (IsFloat)
                {
                    // Float text is read with the current culture, which is the separator Display
                    // puts in the keyed text.
                    r = NewRegister(double.Parse(t, NumberStyles.Float, CultureInfo.CurrentCulture));
                }
                else
                {
                    // The window dots at either end come off first, so the base letter becomes the
                    // last character. "1010 1100 .b." becomes "1010 1100 .b", then "1010 1100 ."
                    // once the letter is dropped.
                    t = t.Trim('.');
                    if (t.EndsWith(BaseLetter(cs.OpMode)))
                    {
                        t = t.Substring(0, t.Length - 1);
                    }
                    // This trims the dot that stood before the letter and removes the binary group
                    // spaces, so "1010 1100 ." becomes "10101100".
                    t = t.Trim().TrimEnd('.').Replace(" ", "").ToLower();
                    // A leading minus is accepted only in Dec; in the other bases it stays in the
                    // text and fails the digit check below.
                    string digits = t.StartsWith("-") && cs.OpMode == CalcState.CalcOpMode.Dec ? t.Substring(1) : t;
                    // TrimStart takes away every character that is a digit of the radix, so any
                    // character that remains is not a digit. Octal "178" leaves "8" and throws.
                    if (digits.Length == 0 || digits.TrimStart("0123456789abcdef".Substring(0, Radix).ToCharArray()).Length > 0)
                    {
                        throw new FormatException("\"" + text + "\" is not a number in " + cs.OpMode.ToString() + " mode");
                    }
                    // The minus stays on t here, so ParseInteger reads a decimal such as "-12"
                    // with its sign.
                    r = NewRegister(ParseInteger(t));
                }
                // A paste ends any number being keyed and then behaves like a recalled value: it
                // lifts the stack if lift is enabled, and leaves lift enabled.
                EndEntry();
                if (pfvStackLift)
                {
                    cs.Stack.Push(r);
                }
                else
                {
                    cs.Stack.X = r;
                }
                pfvStackLift = true;
                cs.SyncValues();
            }
        }
        #endregion

        #region Keying
        private static bool IsPrefix(int key)
        {
            return key == KEY_F || key == KEY_G;
        }

        private void Press(int key, DisplayPacket p)
        {
            // ON clears the pending keys and leaves the state untouched.
            if (key == KEY_ON)
            {
                // This program has no power to switch: ON only drops what was pending.
                pfvKeys.Clear();
                return;
            }

            // f then g leaves g pending, and f then f stays f. Only a lone prefix can be replaced,
            // because a prefix that follows other keys is handled by Parse.
            int count = pfvKeys.Count;
            if (IsPrefix(key) && count == 1 && IsPrefix(pfvKeys[0]))
            {
                // A prefix cancels the other one.
                pfvKeys[count - 1] = key;
                return;
            }

            pfvKeys.Add(key);
            List<int> line = new List<int>();
            // Parse reads the whole pending list again after every key, so each added key can turn
            // it Incomplete, Complete or Invalid.
            Parsed parsed = Parse(line);
            if (parsed == Parsed.Incomplete)
            {
                return;
            }
            pfvKeys.Clear();
            if (parsed == Parsed.Invalid)
            {
                // A key that can't follow the pending ones drops them and counts on its own.
                Press(key, p);
                return;
            }

            int code = Code(line);
            // GTO . nnn moves to a line in program mode instead of becoming a line. Every GTO that
            // parses Complete has at least two keys, so line[1] exists.
            if (pfvProgramMode && !NonProgrammableKeys.Contains(code) && !(line[0] == KEY_GTO && line[1] == KEY_DP))
            {
                Record(line);
            }
            else
            {
                Execute(line, p);
            }
        }

        /// <summary>
        /// Reads pfvKeys as prefix, key and argument. A whole instruction goes into line without
        /// the f that may stand before I or (i).
        /// </summary>
        private Parsed Parse(List<int> line)
        {
            // i is 1 when a prefix leads and 0 otherwise, so pfvKeys[i] is the key that decides
            // what argument must follow.
            int i = IsPrefix(pfvKeys[0]) ? 1 : 0;
            if (pfvKeys.Count == i)
            {
                return Parsed.Incomplete;
            }
            // The line receives the prefix, if there is one, and the main key; the argument keys
            // follow after any f is removed.
            line.AddRange(pfvKeys.GetRange(0, i + 1));
            // When no prefix leads, the key is looked up with prefix 0, which gives the same plain
            // codes Code produces.
            ArgKind kind = ArgumentOf(i == 0 ? 0 : pfvKeys[0], pfvKeys[i]);

            List<int> args = pfvKeys.GetRange(i + 1, pfvKeys.Count - i - 1);
            bool indexable = kind == ArgKind.Register || kind == ArgKind.Goto || kind == ArgKind.LabelOrIndex;
            if (args.Count > 0 && args[0] == KEY_F && indexable)
            {
                args.RemoveAt(0);
                if (args.Count == 0)
                {
                    return Parsed.Incomplete;
                }
                if (args[0] != KEY_INDEX && args[0] != KEY_INDIRECT)
                {
                    return Parsed.Invalid;
                }
            }
            line.AddRange(args);
            if (kind == ArgKind.None)
            {
                return Parsed.Complete;
            }
            if (args.Count == 0)
            {
                return Parsed.Incomplete;
            }

            // Only the last argument key is checked: Parse runs after every key, so the keys
            // before it have already passed.
            int a = args[args.Count - 1];
            bool hexDigit = a <= 15;
            switch (kind)
            {
                case ArgKind.Register:
                    // STO . waits for the digit that picks register 16 to 31; ". I" and ". (i)"
                    // fail the hex-digit check and are Invalid.
                    if (args.Count == 1 && a == KEY_DP)
                    {
                        return Parsed.Incomplete;
                    }
                    return hexDigit || (args.Count == 1 && (a == KEY_INDEX || a == KEY_INDIRECT)) ? Parsed.Complete : Parsed.Invalid;
                case ArgKind.Goto:
                    if (args[0] == KEY_DP)
                    {
                        // GTO . nnn: three decimal digits of a line number.
                        if (args.Count == 1)
                        {
                            return Parsed.Incomplete;
                        }
                        // The argument list holds the point and then three digits, so a count of
                        // four completes it. A hex digit from A to F is Invalid.
                        return a > 9 ? Parsed.Invalid : (args.Count == 4 ? Parsed.Complete : Parsed.Incomplete);
                    }
                    // GTO takes a label from 0 to F or I. (i) passes the f check in Parse but is
                    // refused here.
                    return hexDigit || a == KEY_INDEX ? Parsed.Complete : Parsed.Invalid;
                case ArgKind.LabelOrIndex:
                    return hexDigit || a == KEY_INDEX ? Parsed.Complete : Parsed.Invalid;
                case ArgKind.Precision:
                    // FLOAT takes a precision from 0 to 9, or the point for scientific display; A
                    // to F are Invalid.
                    return a <= 9 || a == KEY_DP ? Parsed.Complete : Parsed.Invalid;
                default:
                    // This covers LBL and the single-digit keys WINDOW, SF, CF and F?. Any key
                    // from 0 to F parses, and Execute checks the range afterwards.
                    return hexDigit ? Parsed.Complete : Parsed.Invalid;
            }
        }

        private static ArgKind ArgumentOf(int prefix, int key)
        {
            // Prefix and key are joined as in Code, so prefixed keys match the shifted constants
            // in the case labels.
            switch (prefix << 8 | key)
            {
                case KEY_STO:
                case KEY_RCL:
                    return ArgKind.Register;
                case KEY_GTO:
                    return ArgKind.Goto;
                case KEY_GSB:
                    return ArgKind.LabelOrIndex;
                // g GTO is LBL, which Blue leaves with no effect; the line only marks a place for
                // FindLabel.
                case KEY_G << 8 | KEY_GTO:
                    return ArgKind.Label;
                // f RCL is FLOAT, which Gold turns into a switch to Float mode with the given
                // precision.
                case KEY_F << 8 | KEY_RCL:
                    return ArgKind.Precision;
                // f ENTER is WINDOW, and g 4, 5 and 6 are SF, CF and F?; each takes one digit.
                case KEY_F << 8 | KEY_ENTER:
                case KEY_G << 8 | 4:
                case KEY_G << 8 | 5:
                case KEY_G << 8 | 6:
                    return ArgKind.Digit;
                default:
                    return ArgKind.None;
            }
        }

        /// <summary>
        /// The prefix and key of an instruction as one number, prefix in the high byte.
        /// </summary>
        private static int Code(List<int> line)
        {
            // For example, g with LBL gives 67 << 8 | 34, the form used in NeutralKeys and
            // NonProgrammableKeys.
            return IsPrefix(line[0]) ? line[0] << 8 | line[1] : line[0];
        }
        #endregion

        #region Execution
        private void Execute(List<int> line, DisplayPacket p)
        {
            int prefix = IsPrefix(line[0]) ? line[0] : 0;
            int key = line[prefix == 0 ? 0 : 1];
            // Whatever follows the prefix and key is the argument, which is empty for most keys.
            List<int> arg = line.GetRange(prefix == 0 ? 1 : 2, line.Count - (prefix == 0 ? 1 : 2));
            // The previous window is kept only so that < and > can step from it; every other
            // instruction goes back to window 0.
            int window = pfvWindow;
            pfvWindow = 0;

            // In program mode a plain BSP deletes a line and leaves the number entry and stack
            // lift as they were.
            if (prefix == 0 && key == KEY_BSP && pfvProgramMode)
            {
                DeleteLine();
                return;
            }

            // Digits, the point, BSP, EEX and, while a float is keyed, CHS go on with the number
            // being keyed; every other key ends it, and so does a mode change from the menu.
            if (pfvEntryMode != cs.OpMode)
            {
                EndEntry();
            }
            // pfvExponent is set only when pfvEntry is set too, so while keying is true pfvEntry
            // is never null.
            bool keying = pfvEntry != null || pfvExponent != null;
            // f CHS (EEX) reaches Entry in every mode, but in the integer modes Entry ignores it
            // because its code is at least the radix.
            if ((prefix == 0 && (key <= 15 || key == KEY_DP || key == KEY_BSP || (key == KEY_CHS && IsFloat && keying)))
                || (prefix == KEY_F && key == KEY_CHS))
            {
                Entry(prefix, key);
                return;
            }
            EndEntry();

            // pfvLiftBefore keeps the lift state from before this instruction, because PushValue
            // has to see it after the line below has set lift to true.
            pfvLiftBefore = pfvStackLift;
            pfvStackLift = true;
            // A neutral key puts the old lift state back, so that for example STO between ENTER
            // and a new number still lets the new number overwrite X.
            if (NeutralKeys.Contains(Code(line)))
            {
                pfvStackLift = pfvLiftBefore;
            }

            switch (prefix)
            {
                case 0:
                    Plain(key, arg, p);
                    break;
                case KEY_F:
                    Gold(key, arg, p);
                    break;
                default:
                    Blue(key, arg, window, p);
                    break;
            }
        }

        private void Plain(int key, List<int> arg, DisplayPacket p)
        {
            switch (key)
            {
                case KEY_ADD:
                case KEY_SUB:
                case KEY_MUL:
                case KEY_DIV:
                    Arithmetic(key);
                    break;
                case KEY_GSB:
                    Gosub(arg, p);
                    break;
                case KEY_GTO:
                    Goto(arg);
                    break;
                case KEY_HEX:
                    SetMode(CalcState.CalcOpMode.Hex, -1);
                    break;
                case KEY_DEC:
                    SetMode(CalcState.CalcOpMode.Dec, -1);
                    break;
                case KEY_OCT:
                    SetMode(CalcState.CalcOpMode.Oct, -1);
                    break;
                case KEY_BIN:
                    SetMode(CalcState.CalcOpMode.Bin, -1);
                    break;
                case KEY_RS:
                    RunStop(p);
                    break;
                case KEY_SST:
                    Step(p);
                    break;
                case KEY_ROLL:
                    // The value taken from X returns as T once the stack has dropped, which rolls
                    // the stack down.
                    Register x = cs.Stack.Pop();
                    cs.Stack.T = x;
                    break;
                case KEY_XY:
                    Register y = cs.Stack.Y;
                    cs.Stack.Y = cs.Stack.X;
                    cs.Stack.X = y;
                    break;
                case KEY_ENTER:
                    // ENTER copies X upward and disables lift, so a number keyed next overwrites
                    // the copy and does not push again.
                    cs.Stack.Push(cs.Stack.X.Copy());
                    pfvStackLift = false;
                    break;
                case KEY_STO:
                    Store(arg);
                    break;
                case KEY_RCL:
                    Recall(arg);
                    break;
                case KEY_CHS:
                    // In Float the sign changes on the value directly; this branch runs only when
                    // no number is being keyed, because Execute sends CHS to Entry while a float
                    // is keyed.
                    if (IsFloat)
                    {
                        cs.Stack.X = NewRegister(-cs.Stack.X.FVal);
                    }
                    else
                    {
                        // In the integer modes CHS ends the keying and negates in the word size.
                        BigInt v = Fit(cs.Stack.X.BiVal, cs.WordSize);
                        v.ChangeSign();
                        // The Overflow flag follows BigInt's report, for example when negating the
                        // most negative value of a signed word.
                        cs.Flags[(int)CalcState.CalcFlag.Overflow] = v.Overflow;
                        cs.Stack.X = NewRegister(v);
                    }
                    break;
            }
        }

        private void Gold(int key, List<int> arg, DisplayPacket p)
        {
            switch (key)
            {
                case 0:
                    // MEM shows the free program lines, the settings limit minus the lines in use,
                    // together with the count of storage registers.
                    Brief(p, "P-" + (Properties.Settings.Default.PrgmMemoryLines - cs.PrgmMemory.Count).ToString()
                        + " r-" + cs.Reg.Length.ToString());
                    break;
                case 1:
                    cs.ArithMode = BigInt.ArithMode.OnesComp;
                    break;
                case 2:
                    cs.ArithMode = BigInt.ArithMode.TwosComp;
                    break;
                case 3:
                    cs.ArithMode = BigInt.ArithMode.Unsigned;
                    break;
                case 4:
                case 5:
                case 6:
                    // f 4, f 5 and f 6 are SB, CB and B? on bit |X| of Y.
                    BitKey(key);
                    break;
                case 7:
                case 8:
                    // f 7 is MASKL and f 8 is MASKR, each with the bit count taken from |X|.
                    Mask(key == 7);
                    break;
                case 9:
                    // RMD sets no flags but refuses a zero divisor with Error 0.
                    IntegerBinary((y, x) => BigInt.Remainder(y, x, cs.WordSize), false, false, true);
                    break;
                case 10:
                    // SL, SR, RL and RR move one place and set Carry from the bit that moves out.
                    IntegerUnary(v => v.LeftShift(1, cs.WordSize), true);
                    break;
                case 11:
                    IntegerUnary(v => v.RightShift(1, false, cs.WordSize), true);
                    break;
                case 12:
                    IntegerUnary(v => v.RotateLeft(1, false, false, cs.WordSize), true);
                    break;
                case 13:
                    IntegerUnary(v => v.RotateRight(1, false, false, cs.WordSize), true);
                    break;
                case 14:
                    Rotate((v, n) => v.RotateLeft(n, false, false, cs.WordSize));
                    break;
                case 15:
                    Rotate((v, n) => v.RotateRight(n, false, false, cs.WordSize));
                    break;
                case KEY_DIV:
                    // XOR, AND and OR leave Carry and Overflow untouched, and NOT below does the
                    // same.
                    IntegerBinary((y, x) => BigInt.Xor(y, x, cs.WordSize), false, false, false);
                    break;
                case KEY_MUL:
                    IntegerBinary((y, x) => BigInt.BitwiseAnd(y, x, cs.WordSize), false, false, false);
                    break;
                case KEY_ADD:
                    IntegerBinary((y, x) => BigInt.BitwiseOr(y, x, cs.WordSize), false, false, false);
                    break;
                case KEY_SUB:
                    IntegerUnary(v => v.OnesComplement(cs.WordSize), false);
                    break;
                case KEY_GSB:
                case KEY_GTO:
                    // f GSB is x<>(i) and f GTO is x<>I.
                    ExchangeIndex(key == KEY_GSB);
                    break;
                case KEY_HEX:
                case KEY_DEC:
                case KEY_OCT:
                case KEY_BIN:
                    // This relies on CalcOpMode giving Hex, Dec, Oct and Bin the values 1 to 4 in
                    // that order. X shows briefly in that base, starting from its lowest window.
                    CalcState.CalcOpMode mode = (CalcState.CalcOpMode)(key - KEY_HEX + 1);
                    Brief(p, IntegerText(cs.Stack.X.BiVal, mode, 0));
                    break;
                case KEY_ROLL:
                    // CLEAR PRGM removes the program only in program mode; outside it, only the
                    // position and the returns are reset.
                    ClearProgram();
                    break;
                case KEY_XY:
                    // CLEAR REG fills every storage register with a fresh float 0; ProcessKey's
                    // SyncValues then sets the integer form of each.
                    for (int i = 0; i < cs.Reg.Length; i++)
                    {
                        cs.Reg[i] = NewRegister(0.0);
                    }
                    break;
                case KEY_BSP:
                    // CLEAR PREFIX: the pending prefix went with this key; a float shows its
                    // whole mantissa for a moment.
                    if (IsFloat)
                    {
                        Brief(p, Mantissa(cs.Stack.X.FVal));
                    }
                    break;
                case KEY_ENTER:
                    if (!IsFloat)
                    {
                        // The window number must be below the number of windows X needs, otherwise
                        // the key gives Error 1. A value with 64 binary digits allows WINDOW 0 and
                        // 1. In Float, WINDOW does nothing.
                        if (arg[0] >= Windows())
                        {
                            SetError(1);
                            break;
                        }
                        pfvWindow = arg[0];
                    }
                    break;
                case KEY_STO:
                    WordSize();
                    break;
                case KEY_RCL:
                    // FLOAT . passes SCI_PRECISION, which Display reads as scientific format.
                    SetMode(CalcState.CalcOpMode.Float, arg[0] == KEY_DP ? SCI_PRECISION : arg[0]);
                    break;
                case KEY_DP:
                    Brief(p, Status());
                    break;
            }
        }

        private void Blue(int key, List<int> arg, int window, DisplayPacket p)
        {
            switch (key)
            {
                case 0:
                    // Compare(true) gives the sign of X minus Y and Compare(false) the sign of X,
                    // and Test skips the next line when the condition is false. This test is x≠y.
                    Test(Compare(true) != 0);
                    break;
                case 1:
                    // This is x≤y, and the test below is x<0.
                    Test(Compare(true) <= 0);
                    break;
                case 2:
                    Test(Compare(false) < 0);
                    break;
                case 3:
                    // This is x>y.
                    Test(Compare(true) > 0);
                    break;
                case 4:
                case 5:
                case 6:
                    // Flags 0 to MAX_FLAG can be set or cleared, and F? lets the next line run
                    // only when the flag is set.
                    if (arg[0] > MAX_FLAG)
                    {
                        SetError(1);
                    }
                    else if (key == 6)
                    {
                        Test(cs.Flags[arg[0]]);
                    }
                    else
                    {
                        // g 4 (SF) sets the flag and g 5 (CF) clears it.
                        cs.Flags[arg[0]] = key == 4;
                    }
                    break;
                case 7:
                    // #B replaces X with its count of set bits, and Carry is left alone.
                    IntegerUnary(v => v.SumBits(), false);
                    break;
                case 8:
                    if (IsFloat)
                    {
                        FloatUnary(Math.Abs(cs.Stack.X.FVal));
                    }
                    else
                    {
                        // In the integer modes ABS reports Overflow, for example for the most
                        // negative value of a signed word.
                        IntegerUnary(v => v.AbsoluteValue(), false, true);
                    }
                    break;
                case 9:
                case KEY_DIV:
                    // g 9 is DBLR and g ÷ is DBL÷.
                    DoubleDivide(key == 9);
                    break;
                case 10:
                    LeftJustify();
                    break;
                case 11:
                    // ASR keeps the sign bit. RLC and RRC below also rotate through the Carry
                    // flag.
                    IntegerUnary(v => v.RightShift(1, true, cs.WordSize), true);
                    break;
                case 12:
                    IntegerUnary(v => v.RotateLeft(1, true, Carry, cs.WordSize), true);
                    break;
                case 13:
                    IntegerUnary(v => v.RotateRight(1, true, Carry, cs.WordSize), true);
                    break;
                case 14:
                    Rotate((v, n) => v.RotateLeft(n, true, Carry, cs.WordSize));
                    break;
                case 15:
                    Rotate((v, n) => v.RotateRight(n, true, Carry, cs.WordSize));
                    break;
                case KEY_MUL:
                    DoubleMultiply();
                    break;
                case KEY_GSB:
                    Return();
                    break;
                case KEY_GTO:
                    // LBL only marks a line.
                    break;
                case KEY_HEX:
                case KEY_DEC:
                    CountIndex(key == KEY_HEX ? -1 : 1);
                    break;
                case KEY_OCT:
                    SquareRoot();
                    break;
                case KEY_BIN:
                    // 1/x works only in Float; the integer modes and a zero X give Error 0.
                    if (!IsFloat || cs.Stack.X.FVal == 0)
                    {
                        SetError(0);
                        break;
                    }
                    FloatUnary(1 / cs.Stack.X.FVal);
                    break;
                case KEY_SUB:
                    // This is x>0.
                    Test(Compare(false) > 0);
                    break;
                case KEY_RS:
                    pfvProgramMode = !pfvProgramMode;
                    break;
                case KEY_SST:
                    cs.PrgmPosition = cs.PrgmPosition == 0 ? cs.PrgmMemory.Count : cs.PrgmPosition - 1;
                    if (!pfvProgramMode)
                    {
                        Brief(p, ProgramText());
                    }
                    break;
                case KEY_ROLL:
                    // Pushing T moves every level up and puts T in X, which rolls the stack up.
                    cs.Stack.Push(cs.Stack.T);
                    break;
                case KEY_XY:
                    // Shows the normal display for a moment; in program mode that is the current
                    // line.
                    Brief(p, Display());
                    break;
                case KEY_BSP:
                    // CLx disables lift, so the next number replaces the 0.
                    cs.Stack.X = NewRegister(0.0);
                    pfvStackLift = false;
                    break;
                case KEY_ENTER:
                    // LSTx is a copy at the current word size, and it is pushed or put over X by
                    // the lift state from before this key.
                    PushValue(CopyRegister(cs.RegLastX, cs.WordSize));
                    break;
                case KEY_ADD:
                    // This is x=0.
                    Test(Compare(false) == 0);
                    break;
                case KEY_STO:
                    // < shows the window of higher digits, > the one of lower digits.
                    pfvWindow = Math.Min(window + 1, Windows() - 1);
                    break;
                case KEY_RCL:
                    pfvWindow = Math.Max(window - 1, 0);
                    break;
                case KEY_DP:
                    // This is x≠0, and the test below is x=y.
                    Test(Compare(false) != 0);
                    break;
                case KEY_CHS:
                    Test(Compare(true) == 0);
                    break;
            }
        }
        #endregion

        #region Number entry
        private void Entry(int prefix, int key)
        {
            if (key == KEY_BSP)
            {
                Backspace();
                return;
            }
            if (!IsFloat)
            {
                // Only the digits of the base are taken, and none that would not fit the word.
                if (key >= Radix)
                {
                    return;
                }
                // The digit is added to the text as lower-case hex, which is the form ParseInteger
                // reads in every base.
                string digits = (pfvEntry ?? "") + key.ToString("x");
                BigInt v = ParseInteger(digits);
                // A digit is refused, and the number stays as it was, when the value no longer
                // fits the word or when a signed decimal would read as negative.
                bool negative = cs.OpMode == CalcState.CalcOpMode.Dec && cs.ArithMode != BigInt.ArithMode.Unsigned
                    && v.ToStringDec().StartsWith("-");
                if (v.LossOfPrecision || negative)
                {
                    return;
                }
                // StartEntry is called only after the digit has been accepted, so a refused first
                // digit neither lifts the stack nor starts an entry.
                StartEntry();
                pfvEntry = digits;
                cs.Stack.X = NewRegister(v);
                return;
            }

            if (prefix == KEY_F)
            {
                // EEX: the exponent follows the mantissa, which is 1 when none was keyed.
                if (pfvExponent == null)
                {
                    StartEntry();
                    // EEX with no mantissa digits starts from 1, so EEX 3 alone is 1E3 and "-"
                    // becomes "-1".
                    if (pfvEntry.TrimStart('-').Length == 0)
                    {
                        pfvEntry += "1";
                    }
                    // An empty exponent means EEX was pressed but no exponent digit has been keyed
                    // yet; EntryValue reads it as exponent 0.
                    pfvExponent = "";
                }
            }
            else if (key == KEY_CHS)
            {
                if (pfvExponent != null)
                {
                    // Once EEX is active, CHS negates the exponent instead of the mantissa.
                    pfvExponent = pfvExponent.StartsWith("-") ? pfvExponent.Substring(1) : "-" + pfvExponent;
                }
                else
                {
                    pfvEntry = pfvEntry.StartsWith("-") ? pfvEntry.Substring(1) : "-" + pfvEntry;
                }
            }
            else if (key == KEY_DP)
            {
                StartEntry();
                // A second point is ignored, and so is a point keyed after EEX.
                if (pfvExponent == null && !pfvEntry.Contains("."))
                {
                    pfvEntry += ".";
                }
            }
            else if (key <= 9)
            {
                StartEntry();
                if (pfvExponent != null)
                {
                    // The exponent keeps its last two digits.
                    string sign = pfvExponent.StartsWith("-") ? "-" : "";
                    string digits = pfvExponent.TrimStart('-') + key.ToString();
                    pfvExponent = sign + digits.Substring(Math.Max(0, digits.Length - 2));
                }
                else if (pfvEntry.Replace(".", "").TrimStart('-').Length < MAX_MANTISSA)
                {
                    pfvEntry += key.ToString();
                }
            }
            else
            {
                // In Float the hex digits A to F change nothing, not even X.
                return;
            }
            // X is rebuilt from the whole text after each key, so it always matches what is shown.
            cs.Stack.X = NewRegister(EntryValue());
        }

        private void StartEntry()
        {
            // Only the first key of a number lifts the stack. Afterwards lift is enabled, so the
            // next number after this one lifts again.
            if (pfvEntry == null)
            {
                if (pfvStackLift)
                {
                    cs.Stack.Push(cs.Stack.X.Copy());
                }
                pfvStackLift = true;
                pfvEntry = "";
                // The mode is recorded here so that Execute can end this entry if the mode changes
                // before the next key.
                pfvEntryMode = cs.OpMode;
            }
        }

        private void EndEntry()
        {
            pfvEntry = null;
            pfvExponent = null;
        }

        private void Backspace()
        {
            if (pfvExponent != null)
            {
                // If the exponent has no digits left, this Backspace removes the EEX itself.
                // Otherwise it drops the last character, so "-5" becomes "-".
                string digits = pfvExponent.TrimStart('-');
                pfvExponent = digits.Length == 0 ? null : pfvExponent.Substring(0, pfvExponent.Length - 1);
            }
            else if (pfvEntry != null && pfvEntry.TrimStart('-').Length > 0)
            {
                pfvEntry = pfvEntry.Substring(0, pfvEntry.Length - 1);
            }

            // An entry that was never started, or a mantissa that now has no digits and no EEX,
            // clears X and disables lift, as CLx does.
            if (pfvEntry == null || (pfvExponent == null && pfvEntry.TrimStart('-').Length == 0))
            {
                // Nothing left to key, or nothing was keyed: X is cleared as by CLx.
                EndEntry();
                cs.Stack.X = NewRegister(0.0);
                pfvStackLift = false;
            }
            else
            {
                cs.Stack.X = IsFloat ? NewRegister(EntryValue()) : NewRegister(ParseInteger(pfvEntry));
            }
        }

        private double EntryValue()
        {
            // For example, "-1.5" with exponent "-3" is read as "1.5E-3", which gives -0.0015. A
            // trailing point is dropped, and a mantissa that is only a point reads as 0.
            string mantissa = pfvEntry.TrimStart('-').TrimEnd('.');
            string exponent = pfvExponent ?? "";
            // An exponent with no digits, whether "" or "-", gets a 0 so that the text still
            // parses.
            double v = double.Parse((mantissa.Length == 0 ? "0" : mantissa) + "E" + exponent + (exponent.TrimStart('-').Length == 0 ? "0" : ""),
                CultureInfo.InvariantCulture);
            return pfvEntry.StartsWith("-") ? -v : v;
        }

        /// <summary>
        /// The base is marked by a prefix on the text handed to BigInt; Dec and Float take none.
        /// The value is read at the current word size and complement mode.
        /// </summary>
        private BigInt ParseInteger(string digits)
        {
            string prefix = "";
            switch (cs.OpMode)
            {
                case CalcState.CalcOpMode.Hex:
                    prefix = "&h";
                    break;
                case CalcState.CalcOpMode.Oct:
                    prefix = "&o";
                    break;
                case CalcState.CalcOpMode.Bin:
                    prefix = "&b";
                    break;
            }
            return new BigInt(prefix + digits, cs.WordSize, cs.ArithMode);
        }
        #endregion

        #region Arithmetic
        private void Arithmetic(int key)
        {
            if (IsFloat)
            {
                double x = cs.Stack.X.FVal;
                double y = cs.Stack.Y.FVal;
                // Float division by zero is Error 0, and the stack stays as it was.
                if (key == KEY_DIV && x == 0)
                {
                    SetError(0);
                    return;
                }
                double r = key == KEY_ADD ? y + x : key == KEY_SUB ? y - x : key == KEY_MUL ? y * x : y / x;
                Drop(NewRegister(r));
                return;
            }

            switch (key)
            {
                case KEY_ADD:
                    // Add and subtract report both Carry and Overflow, multiply reports only
                    // Overflow, and divide reports both and refuses a zero divisor.
                    IntegerBinary((y, x) => BigInt.Add(y, x, cs.WordSize), true, true, false);
                    break;
                case KEY_SUB:
                    IntegerBinary((y, x) => BigInt.Subtract(y, x, cs.WordSize), true, true, false);
                    break;
                case KEY_MUL:
                    IntegerBinary((y, x) => BigInt.Multiply(y, x, cs.WordSize), false, true, false);
                    break;
                default:
                    IntegerBinary((y, x) => BigInt.Divide(y, x, cs.WordSize), true, true, true);
                    break;
            }
        }

        /// <summary>
        /// y op x in the word size; the stack drops. The carry and out-of-range flags follow
        /// BigInt's report where the operation sets them, and a zero divisor is Error 0.
        /// </summary>
        private void IntegerBinary(Func<BigInt, BigInt, BigInt> op, bool carry, bool overflow, bool divides)
        {
            if (FloatRefused())
            {
                return;
            }
            BigInt x = Fit(cs.Stack.X.BiVal, cs.WordSize);
            // The zero check comes before op, so a failed division leaves the stack and LSTx
            // untouched.
            if (divides && BigInt.AbsoluteValue(x).IsZero())
            {
                SetError(0);
                return;
            }
            // Both operands are copies fitted to the word size, so op may change them freely; Drop
            // then puts X into LSTx.
            BigInt r = op(Fit(cs.Stack.Y.BiVal, cs.WordSize), x);
            SetFlags(r, carry, overflow);
            Drop(NewRegister(r));
        }

        /// <summary>
        /// An operation on a copy of X in the word size, which replaces X.
        /// </summary>
        private void IntegerUnary(Action<BigInt> op, bool carry, bool overflow = false)
        {
            if (FloatRefused())
            {
                return;
            }
            BigInt v = Fit(cs.Stack.X.BiVal, cs.WordSize);
            op(v);
            SetFlags(v, carry, overflow);
            cs.RegLastX = cs.Stack.X.Copy();
            cs.Stack.X = NewRegister(v);
        }

        private void FloatUnary(double r)
        {
            cs.RegLastX = cs.Stack.X.Copy();
            cs.Stack.X = NewRegister(r);
        }

        /// <summary>
        /// RLn, RRn, RLCn and RRCn: Y turned by |X| places, at most the word size; the stack drops.
        /// </summary>
        private void Rotate(Action<BigInt, int> op)
        {
            // The count is taken before IntegerBinary runs. In Float, BitNumber has already set
            // Error 0 and returned -1, so nothing more happens.
            long n = BitNumber(cs.WordSize);
            if (n >= 0)
            {
                IntegerBinary((y, x) =>
                {
                    // The rotation changes the copy of Y in place, and that copy is returned as
                    // the result; Carry follows the bit that was rotated last.
                    op(y, (int)n);
                    return y;
                }, true, false, false);
            }
        }

        /// <summary>
        /// |X| as a count or bit number; beyond the limit it is Error 2 and -1 comes back.
        /// </summary>
        private long BitNumber(int limit)
        {
            if (FloatRefused())
            {
                return -1;
            }
            // The sign is ignored, so X = -3 counts as 3.
            long n = BigInt.AbsoluteValue(Fit(cs.Stack.X.BiVal, cs.WordSize)).ToLong();
            if (n < 0 || n > limit)
            {
                SetError(2);
                return -1;
            }
            return n;
        }

        private void BitKey(int key)
        {
            // Bit numbers run from 0 to the word size minus 1, so bit 16 of a 16-bit word is Error
            // 2.
            long n = BitNumber(cs.WordSize - 1);
            if (n < 0)
            {
                return;
            }
            if (key == 6)
            {
                // B? tests bit X of Y; the stack drops as for SB and CB.
                BigInt y = Fit(cs.Stack.Y.BiVal, cs.WordSize);
                // X is used up and goes to LSTx, Y stays as the new X, and the next line is
                // skipped when the bit is clear.
                Drop(NewRegister(y));
                Test(y.BitTest((int)n));
                return;
            }
            IntegerBinary((y, x) =>
            {
                if (key == 4)
                {
                    y.BitSet((int)n);
                }
                else
                {
                    y.BitClear((int)n);
                }
                return y;
            }, false, false, false);
        }

        private void Mask(bool left)
        {
            long n = BitNumber(cs.WordSize);
            if (n >= 0)
            {
                cs.RegLastX = cs.Stack.X.Copy();
                // X is replaced by a mask of n bits, taken from the left or the right, and the
                // stack does not drop.
                cs.Stack.X = NewRegister(BigInt.CreateMask((int)n, left, cs.WordSize, cs.ArithMode));
            }
        }

        private void LeftJustify()
        {
            if (FloatRefused())
            {
                return;
            }
            BigInt[] r = BigInt.LeftJustify(Fit(cs.Stack.X.BiVal, cs.WordSize));
            if (r[0].IsZero())
            {
                // Zero has nothing to justify: the count is 0, as on the calculator.
                r[1] = new BigInt(cs.WordSize, cs.ArithMode);
            }
            cs.RegLastX = cs.Stack.X.Copy();
            // The justified value ends in Y and the shift count in X. The push lifts the stack
            // whatever the lift state is.
            cs.Stack.X = NewRegister(r[0]);
            cs.Stack.Push(NewRegister(r[1]));
        }

        private void SquareRoot()
        {
            if (IsFloat)
            {
                if (cs.Stack.X.FVal < 0)
                {
                    SetError(0);
                    return;
                }
                FloatUnary(Math.Sqrt(cs.Stack.X.FVal));
                return;
            }
            BigInt x = Fit(cs.Stack.X.BiVal, cs.WordSize);
            if (x.IsZero())
            {
                // BigInt marks the root of zero out of range, but it is a plain 0.
                IntegerUnary(v => { }, false);
                cs.Flags[(int)CalcState.CalcFlag.Carry] = false;
                return;
            }
            // In the signed modes a negative X is Error 0, while in Unsigned every value has a
            // root.
            if (cs.ArithMode != BigInt.ArithMode.Unsigned && BigInt.Compare(x, new BigInt(cs.WordSize, cs.ArithMode)) < 0)
            {
                SetError(0);
                return;
            }
            // Carry is set when the root is not exact, as BigInt reports it.
            IntegerUnary(v => v.SquareRoot(cs.WordSize), true);
        }

        /// <summary>
        /// DBL×: the double-word product of Y and X, its low word in Y and high word in X.
        /// </summary>
        private void DoubleMultiply()
        {
            if (FloatRefused())
            {
                return;
            }
            int size = cs.WordSize;
            // The product is worked out at twice the word size and split into two words. For
            // example, in an 8-bit unsigned word 200 × 2 = 0x190, which leaves Y = 90 and X = 1.
            BigInt[] halves = BigInt.Multiply(Fit(cs.Stack.Y.BiVal, size), Fit(cs.Stack.X.BiVal, size), 2 * size).Split();
            cs.RegLastX = cs.Stack.X.Copy();
            cs.Stack.Y = NewRegister(halves[0]);
            cs.Stack.X = NewRegister(halves[1]);
        }

        /// <summary>
        /// DBL÷ and DBLR: the double word of Y (high) and Z (low) divided by X. The quotient, or
        /// the remainder, must fit one word; the stack drops twice.
        /// </summary>
        private void DoubleDivide(bool remainder)
        {
            if (FloatRefused())
            {
                return;
            }
            int size = cs.WordSize;
            // The divisor is widened to the double width so that it can divide the double-word
            // dividend.
            BigInt x = Fit(cs.Stack.X.BiVal, 2 * size);
            BigInt dividend = new BigInt(2 * size, cs.ArithMode);
            dividend.Combine(Fit(cs.Stack.Y.BiVal, size), Fit(cs.Stack.Z.BiVal, size));
            if (BigInt.AbsoluteValue(x).IsZero())
            {
                SetError(0);
                return;
            }
            BigInt q = BigInt.Divide(dividend, x, 2 * size);
            // The quotient fits one word only if cutting it to one word and widening it again
            // gives the same value. In an 8-bit unsigned word, 0x0100 ÷ 2 = 128 fits, but 0x0100 ÷
            // 1 = 256 is Error 0.
            if (Fit(Fit(q, size), 2 * size) != q)
            {
                SetError(0);
                return;
            }
            BigInt r = remainder ? BigInt.Remainder(dividend, x, 2 * size) : q;
            cs.RegLastX = cs.Stack.X.Copy();
            cs.Stack.Pop();
            cs.Stack.Pop();
            // After two pops the old X, Y and Z are used up, and the result, or the remainder for
            // DBLR, takes X.
            cs.Stack.X = NewRegister(Fit(r, size));
        }

        private void WordSize()
        {
            // WSIZE takes |X| from 0 to 64 and drops X; 0 selects 64 bits.
            long n = BitNumber(64);
            if (n >= 0)
            {
                cs.RegLastX = cs.Stack.X.Copy();
                cs.Stack.Pop();
                cs.WordSize = n == 0 ? 64 : (int)n;
            }
        }

        /// <summary>
        /// The integer-only keys are improper math in Float mode: Error 0.
        /// </summary>
        private bool FloatRefused()
        {
            // Callers return at once when this is true, so an integer key in Float changes nothing
            // but the error.
            if (IsFloat)
            {
                SetError(0);
            }
            return IsFloat;
        }

        private int Compare(bool withY)
        {
            if (IsFloat)
            {
                return cs.Stack.X.FVal.CompareTo(withY ? cs.Stack.Y.FVal : 0.0);
            }
            // Without Y the comparison is against a zero of the current word size and complement
            // mode.
            BigInt y = withY ? Fit(cs.Stack.Y.BiVal, cs.WordSize) : new BigInt(cs.WordSize, cs.ArithMode);
            return BigInt.Compare(Fit(cs.Stack.X.BiVal, cs.WordSize), y);
        }

        private void SetFlags(BigInt r, bool carry, bool overflow)
        {
            if (carry)
            {
                cs.Flags[(int)CalcState.CalcFlag.Carry] = r.CarryBit;
            }
            if (overflow)
            {
                cs.Flags[(int)CalcState.CalcFlag.Overflow] = r.Overflow;
            }
        }

        private bool Carry
        {
            get { return cs.Flags[(int)CalcState.CalcFlag.Carry]; }
        }
        #endregion

        #region Stack and registers
        private bool IsFloat
        {
            get { return cs.OpMode == CalcState.CalcOpMode.Float; }
        }

        private int Radix
        {
            get
            {
                switch (cs.OpMode)
                {
                    case CalcState.CalcOpMode.Hex:
                        return 16;
                    case CalcState.CalcOpMode.Oct:
                        return 8;
                    case CalcState.CalcOpMode.Bin:
                        return 2;
                    default:
                        return 10;
                }
            }
        }

        /// <summary>
        /// A copy of b in this mode at the given width; a signed value is sign-extended.
        /// </summary>
        private BigInt Fit(BigInt b, int size)
        {
            // The value is copied under the current complement mode before its width is set, so
            // the result follows the mode in force now.
            BigInt r = new BigInt(b, b.WordSize, cs.ArithMode);
            r.WordSize = size;
            return r;
        }

        private Register NewRegister(BigInt b)
        {
            // The integer is fitted to the current word size. ProcessKey's SyncValues sets the
            // float form afterwards.
            Register r = new Register(cs.WordSize, cs.ArithMode);
            r.BiVal = Fit(b, cs.WordSize);
            return r;
        }

        private Register NewRegister(double d)
        {
            // Only the float form is set here; the integer form is filled in by SyncValues at the
            // end of the key.
            Register r = new Register(cs.WordSize, cs.ArithMode);
            r.FVal = d;
            return r;
        }

        private Register CopyRegister(Register source, int size)
        {
            // Both forms are copied, and the integer form is fitted to the requested width.
            Register r = new Register(size, cs.ArithMode);
            r.FVal = source.FVal;
            r.BiVal = Fit(source.BiVal, size);
            return r;
        }

        /// <summary>
        /// X is used up: it goes to LSTx, the stack drops and result takes the new X.
        /// </summary>
        private void Drop(Register result)
        {
            cs.RegLastX = cs.Stack.X.Copy();
            cs.Stack.Pop();
            cs.Stack.X = result;
        }

        private void PushValue(Register r)
        {
            // pfvLiftBefore is used because Execute has already set lift to true. After ENTER, for
            // example, RCL overwrites the copy in X and does not push.
            if (pfvLiftBefore)
            {
                cs.Stack.Push(r);
            }
            else
            {
                cs.Stack.X = r;
            }
        }

        private long IndexValue()
        {
            return IsFloat ? (long)cs.RegIndex.FVal : cs.RegIndex.BiVal.ToLong();
        }

        /// <summary>
        /// The register that STO and RCL name: 0-F, .0-.F as 16-31, I, or (i) through I.
        /// </summary>
        private int RegisterNumber(List<int> arg)
        {
            if (arg[0] == KEY_INDEX)
            {
                return INDEX_REGISTER;
            }
            // STO . 5 names register 21, and (i) uses the value of I. Any number outside cs.Reg,
            // including a negative I, gives NO_REGISTER.
            long n = arg[0] == KEY_INDIRECT ? IndexValue() : (arg[0] == KEY_DP ? 16 + arg[1] : arg[0]);
            return n >= 0 && n < cs.Reg.Length ? (int)n : NO_REGISTER;
        }

        private void Store(List<int> arg)
        {
            int n = RegisterNumber(arg);
            if (n == NO_REGISTER)
            {
                SetError(3);
            }
            else if (n == INDEX_REGISTER)
            {
                cs.RegIndex = CopyRegister(cs.Stack.X, 64);
            }
            else
            {
                cs.Reg[n] = CopyRegister(cs.Stack.X, cs.WordSize);
            }
        }

        private void Recall(List<int> arg)
        {
            int n = RegisterNumber(arg);
            if (n == NO_REGISTER)
            {
                SetError(3);
                return;
            }
            PushValue(CopyRegister(n == INDEX_REGISTER ? cs.RegIndex : cs.Reg[n], cs.WordSize));
        }

        private void ExchangeIndex(bool indirect)
        {
            int n = indirect ? RegisterNumber(new List<int> { KEY_INDIRECT }) : INDEX_REGISTER;
            if (n == NO_REGISTER)
            {
                SetError(3);
                return;
            }
            // The old X is held here because X is overwritten before the register receives its
            // value.
            Register x = cs.Stack.X;
            cs.Stack.X = CopyRegister(n == INDEX_REGISTER ? cs.RegIndex : cs.Reg[n], cs.WordSize);
            if (n == INDEX_REGISTER)
            {
                cs.RegIndex = CopyRegister(x, 64);
            }
            else
            {
                cs.Reg[n] = CopyRegister(x, cs.WordSize);
            }
        }

        /// <summary>
        /// DSZ and ISZ: I counts by one; inside a program the next line is skipped at zero.
        /// </summary>
        private void CountIndex(int step)
        {
            Register i = CopyRegister(cs.RegIndex, 64);
            bool zero;
            if (IsFloat)
            {
                i.FVal += step;
                zero = i.FVal == 0;
            }
            else
            {
                BigInt one = new BigInt(1, 64, cs.ArithMode);
                i.BiVal = Fit(step > 0 ? BigInt.Add(i.BiVal, one, 64) : BigInt.Subtract(i.BiVal, one, 64), 64);
                zero = i.BiVal.IsZero();
            }
            cs.RegIndex = i;
            if (zero)
            {
                Skip();
            }
        }

        private void SetMode(CalcState.CalcOpMode mode, int precision)
        {
            // The values of the mode being left are carried over to the other form first.
            cs.SyncValues();
            cs.OpMode = mode;
            if (precision >= 0)
            {
                // A precision of -1, used by the base keys, keeps the precision already set.
                cs.FloatPrecision = precision;
            }
        }

        private void SetError(int n)
        {
            pfvError = "Error " + n.ToString();
        }
        #endregion

        #region Programs
        private bool Running
        {
            get { return cs.PrgmRunning || pfvSingleStep; }
        }

        /// <summary>
        /// A false test skips the next line, but only inside a program.
        /// </summary>
        private void Test(bool result)
        {
            if (!result)
            {
                Skip();
            }
        }

        private void Skip()
        {
            if (Running)
            {
                // Skipping moves the position past one line; from the keyboard, tests and DSZ/ISZ
                // only change the state they work on.
                cs.PrgmPosition++;
            }
        }

        /// <summary>
        /// Inserts the instruction after the current line as the hex key codes that fmMain's
        /// RunLine parses: "      40", "   43 21", "   45 .5" or "43 22 0A".
        /// </summary>
        private void Record(List<int> line)
        {
            // Keys that Entry would ignore are not stored: digits at or above the radix, and the
            // point in the integer modes.
            if (line.Count == 1 && (line[0] <= 15 && line[0] >= Radix || (line[0] == KEY_DP && !IsFloat)))
            {
                return;
            }
            // A full program memory is Error 4, with the size taken from the settings.
            if (cs.PrgmMemory.Count >= Properties.Settings.Default.PrgmMemoryLines)
            {
                SetError(4);
                return;
            }
            string text;
            if (line.Count == 1)
            {
                text = "      " + line[0].ToString("X2");
            }
            else if (line.Count == 2)
            {
                // For example, STO with (i) after the f is removed gives "   44 31".
                text = "   " + line[0].ToString("X2") + " " + line[1].ToString("X2");
            }
            else if (line[1] == KEY_DP)
            {
                // Only STO . n and RCL . n reach here with a point in second place, for example "
                // 44 .5". GTO . nnn is never recorded.
                text = "   " + line[0].ToString("X2") + " ." + line[2].ToString("X");
            }
            else
            {
                // Prefixed keys with an argument are written as three codes without indent, for
                // example g LBL A gives "43 22 0A", the text FindLabel searches for.
                text = line[0].ToString("X2") + " " + line[1].ToString("X2") + " " + line[2].ToString("X2");
            }
            // Position n means line n is current, so inserting at index n puts the new line at n +
            // 1, and the increment makes it current.
            cs.PrgmMemory.Insert(Math.Min(cs.PrgmPosition, cs.PrgmMemory.Count), text);
            cs.PrgmPosition++;
        }

        private string ProgramText()
        {
            int n = cs.PrgmPosition;
            return n.ToString("000") + "- " + (n > 0 && n <= cs.PrgmMemory.Count ? cs.PrgmMemory[n - 1] : "");
        }

        /// <summary>
        /// The number of the line that holds LBL label, searched downward from the current line;
        /// -1 when there is none.
        /// </summary>
        private int FindLabel(long label)
        {
            // The text is built the way Record writes an LBL line, so only an exact match is
            // found.
            string text = KEY_G.ToString("X2") + " " + KEY_GTO.ToString("X2") + " " + label.ToString("X2");
            int count = cs.PrgmMemory.Count;
            for (int i = 0; i < count; i++)
            {
                // The search starts at index PrgmPosition, which is the line after the current
                // one, and wraps around. Empty memory skips the loop and returns -1.
                int n = (cs.PrgmPosition + i) % count;
                if (cs.PrgmMemory[n] == text)
                {
                    return n + 1;
                }
            }
            return -1;
        }

        private int LabelLine(List<int> arg)
        {
            long label = arg[0] == KEY_INDEX ? IndexValue() : arg[0];
            int line = label >= 0 && label <= 15 ? FindLabel(label) : -1;
            if (line < 0)
            {
                SetError(4);
            }
            return line;
        }

        private void Goto(List<int> arg)
        {
            if (arg[0] == KEY_DP)
            {
                int n = arg[1] * 100 + arg[2] * 10 + arg[3];
                if (n > cs.PrgmMemory.Count)
                {
                    SetError(4);
                    return;
                }
                cs.PrgmPosition = n;
                return;
            }
            int line = LabelLine(arg);
            if (line >= 0)
            {
                cs.PrgmPosition = line;
            }
        }

        private void Gosub(List<int> arg, DisplayPacket p)
        {
            int line = LabelLine(arg);
            if (line < 0)
            {
                return;
            }
            if (Running)
            {
                // The line after the GSB is where RTN goes on.
                if (cs.PrgmRetStack.Count >= MAX_RETURNS)
                {
                    SetError(5);
                    return;
                }
                cs.PrgmRetStack.Push(cs.PrgmPosition + 1);
                cs.PrgmPosition = line;
                return;
            }
            // From the keyboard GSB runs the subroutine; its last RTN ends the run.
            cs.PrgmRetStack.Clear();
            cs.PrgmPosition = line;
            cs.PrgmRunning = true;
            p.Start = DisplayPacket.StartType.RunProgram;
        }

        private void Return()
        {
            // Within a run, RTN goes back to the line saved by the last GSB.
            if (Running && cs.PrgmRetStack.Count > 0)
            {
                cs.PrgmPosition = cs.PrgmRetStack.Pop();
                return;
            }
            // With nothing pending RTN goes back to the top, and a run stops there.
            cs.PrgmRetStack.Clear();
            cs.PrgmPosition = 0;
            cs.PrgmRunning = false;
        }

        private void RunStop(DisplayPacket p)
        {
            // R/S stops a run in progress. As a line run by SST it does nothing.
            if (cs.PrgmRunning)
            {
                cs.PrgmRunning = false;
            }
            else if (!pfvSingleStep)
            {
                // Past the last line memory starts over at the top, as on the calculator.
                if (cs.PrgmPosition >= cs.PrgmMemory.Count)
                {
                    cs.PrgmPosition = 0;
                }
                cs.PrgmRunning = true;
                p.Start = DisplayPacket.StartType.RunProgram;
            }
        }

        private void Step(DisplayPacket p)
        {
            if (pfvProgramMode)
            {
                // In program mode SST only moves to the next line, going from the last line back
                // to 0.
                cs.PrgmPosition = cs.PrgmPosition >= cs.PrgmMemory.Count ? 0 : cs.PrgmPosition + 1;
            }
            else if (cs.PrgmMemory.Count > 0)
            {
                if (cs.PrgmPosition >= cs.PrgmMemory.Count)
                {
                    cs.PrgmPosition = 0;
                }
                // The form runs the line after the current one; with no program, SST does nothing.
                p.Start = DisplayPacket.StartType.RunLine;
            }
        }

        private void ClearProgram()
        {
            if (pfvProgramMode)
            {
                cs.PrgmMemory.Clear();
            }
            cs.PrgmRetStack.Clear();
            cs.PrgmPosition = 0;
        }

        /// <summary>
        /// BSP in program mode deletes the current line.
        /// </summary>
        private void DeleteLine()
        {
            // At position 0 nothing is deleted. Otherwise the line before the deleted one becomes
            // current.
            if (cs.PrgmPosition > 0 && cs.PrgmPosition <= cs.PrgmMemory.Count)
            {
                cs.PrgmMemory.RemoveAt(cs.PrgmPosition - 1);
                cs.PrgmPosition--;
            }
        }
        #endregion

        #region Display
        private DisplayPacket Fill(DisplayPacket p)
        {
            // f and g light only while a prefix is the last pending key, so STO f still shows f.
            int last = pfvKeys.Count > 0 ? pfvKeys[pfvKeys.Count - 1] : -1;
            p.F_Annunciator = last == KEY_F;
            p.G_Annunciator = last == KEY_G;
            p.Carry_Annunciator = cs.Flags[(int)CalcState.CalcFlag.Carry];
            p.Overflow_Annunciator = cs.Flags[(int)CalcState.CalcFlag.Overflow];
            p.Prgm_Annunciator = pfvProgramMode;
            p.DisplayText = Display();
            if (pfvError != null)
            {
                // An error replaces any brief text that the key set.
                p.AlternateText = pfvError;
            }
            return p;
        }

        private string Display()
        {
            if (pfvProgramMode)
            {
                return ProgramText();
            }
            if (!IsFloat)
            {
                return IntegerText(cs.Stack.X.BiVal, cs.OpMode, pfvWindow);
            }
            // A float being keyed is shown as typed, with the culture's separator. For example,
            // "1.5" with exponent "-3" shows "1.5 -03", and a positive exponent gets a space where
            // the sign would be.
            if (pfvEntry != null && pfvEntryMode == cs.OpMode)
            {
                string text = pfvEntry.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                if (pfvExponent != null)
                {
                    text += " " + (pfvExponent.StartsWith("-") ? "-" : " ") + pfvExponent.TrimStart('-').PadLeft(2, '0');
                }
                return text;
            }
            double v = cs.Stack.X.FVal;
            // Otherwise X is shown with six decimals in scientific form or with FloatPrecision
            // fixed decimals.
            return cs.FloatPrecision == SCI_PRECISION ? v.ToString("0.000000E+00") : v.ToString("F" + cs.FloatPrecision.ToString());
        }

        /// <summary>
        /// Digits of v in a base without sign; leading zeros only with flag 3.
        /// </summary>
        private string Digits(BigInt v, CalcState.CalcOpMode mode, out bool negative)
        {
            BigInt b = Fit(v, cs.WordSize);
            string s;
            switch (mode)
            {
                case CalcState.CalcOpMode.Hex:
                    s = b.ToStringHex();
                    break;
                case CalcState.CalcOpMode.Oct:
                    s = b.ToStringOct();
                    break;
                case CalcState.CalcOpMode.Bin:
                    s = b.ToStringBin();
                    break;
                default:
                    s = b.ToStringDec();
                    break;
            }
            negative = s.StartsWith("-");
            s = s.TrimStart('-');
            // Flag 3 keeps leading zeros, and without it an all-zero value still shows a single 0.
            if (!cs.Flags[(int)CalcState.CalcFlag.LeadingZero])
            {
                s = s.TrimStart('0');
                if (s.Length == 0)
                {
                    s = "0";
                }
            }
            return s;
        }

        private int Windows()
        {
            bool negative;
            // This rounds up: 32 digits need one window and 33 need two.
            return (Digits(cs.Stack.X.BiVal, cs.OpMode, out negative).Length + WINDOW_DIGITS - 1) / WINDOW_DIGITS;
        }

        /// <summary>
        /// The integer display: one window of at most 32 digits, binary in groups of eight, the
        /// base letter, and a dot on the side where more digits lie.
        /// </summary>
        private string IntegerText(BigInt v, CalcState.CalcOpMode mode, int window)
        {
            bool negative;
            string digits = Digits(v, mode, out negative);
            // The window is capped at the highest one that holds digits. With 40 hex digits,
            // window 0 is the last 32 digits plus a dot before the "h", and window 1 is the first
            // 8 digits plus a dot after it.
            int w = Math.Min(window, (digits.Length - 1) / WINDOW_DIGITS);
            int end = digits.Length - w * WINDOW_DIGITS;
            int start = Math.Max(0, end - WINDOW_DIGITS);
            string part = digits.Substring(start, end - start);
            if (mode == CalcState.CalcOpMode.Bin)
            {
                // The spaces go in from the right so that earlier positions do not move. Twenty
                // digits become groups of 4, 8 and 8.
                for (int i = part.Length - 8; i > 0; i -= 8)
                {
                    part = part.Insert(i, " ");
                }
            }
            return (negative ? "-" : "") + part + " " + (start > 0 ? "." : "") + BaseLetter(mode) + (w > 0 ? "." : "");
        }

        private static string BaseLetter(CalcState.CalcOpMode mode)
        {
            // The first letter of the mode name, so h, d, o or b for the integer modes.
            return mode.ToString().Substring(0, 1).ToLower();
        }

        /// <summary>
        /// STATUS: complement (1, 2 or 0 for unsigned), word size, then flags 3 to 0.
        /// </summary>
        private string Status()
        {
            // For example, two's complement in 16 bits with only flag 3 set shows "2-16-1000".
            string complement = cs.ArithMode == BigInt.ArithMode.OnesComp ? "1" : cs.ArithMode == BigInt.ArithMode.TwosComp ? "2" : "0";
            string flags = "";
            for (int i = 3; i >= 0; i--)
            {
                flags += cs.Flags[i] ? "1" : "0";
            }
            return complement + "-" + cs.WordSize.ToString() + "-" + flags;
        }

        /// <summary>
        /// The ten digits of a float's mantissa, without point or exponent.
        /// </summary>
        private static string Mantissa(double v)
        {
            if (v == 0)
            {
                return new string('0', MAX_MANTISSA);
            }
            double a = Math.Abs(v);
            // The value is scaled so that ten digits stand before the point. For example, 123.456
            // is divided by 10^(2 - 9), which gives 1234560000.
            long m = (long)Math.Round(a / Math.Pow(10, Math.Floor(Math.Log10(a)) - (MAX_MANTISSA - 1)));
            // Rounding can carry to eleven digits, as 9.99999999996 rounds to 10000000000, so one
            // digit is dropped.
            if (m >= (long)Math.Pow(10, MAX_MANTISSA))
            {
                m /= 10;
            }
            return m.ToString();
        }

        private void Brief(DisplayPacket p, string text)
        {
            p.AlternateText = text;
            // The form shows the brief text for the delay from the settings and then returns to
            // the normal display.
            p.Delay = Properties.Settings.Default.SleepDelay;
        }

        private string ModeSummary()
        {
            // The flags are joined into the string as well, so setting or clearing a flag also
            // makes ProcessKey report a menu change.
            return cs.OpMode.ToString() + cs.WordSize.ToString() + cs.ArithMode.ToString() + cs.FloatPrecision.ToString()
                + string.Join(",", cs.Flags);
        }
        #endregion
    }
}
