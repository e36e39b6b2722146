/*
 * Drives the real calculator window through its own buttons, key handler and menu items, then
 * checks the text in its display and its calculator state. Private members such as the state
 * field, the display box and the key, load and save handlers are reached by reflection. Every test
 * gets a fresh window in a fixed culture with no saved user state, so results do not depend on
 * earlier runs. Program tests put lines into program memory directly, press R/S, and pump the
 * message loop until the run ends.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WRPN.Tests
{
    /// <summary>
    /// fmMain itself, shown under Xvfb, pressed through its own buttons, keys and menus.
    /// </summary>
    public class FormTests : IDisposable
    {
        /// <summary>
        /// Used in every reflection lookup, because the fields and handlers reached here are
        /// private instance members.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string userState = Path.Combine(Application.UserAppDataPath, "CalcState.xml");
        private readonly fmMain fm;

        /// <summary>
        /// The en-US culture makes the display use a dot, as in "3.000". The saved user state is
        /// deleted before the window is built, so it starts from defaults. Show and DoEvents let
        /// the window create its handle and lay itself out before a test presses anything.
        /// </summary>
        public FormTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            File.Delete(userState);
            fm = new fmMain();
            fm.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Some tests close the window themselves, so it is closed here only if it is still alive.
        /// Turning off SaveOnExit first stops this close from writing the user state that the next
        /// test would load.
        /// </summary>
        public void Dispose()
        {
            if (!fm.IsDisposed)
            {
                State.SaveOnExit = false;
                fm.Close();
            }
            File.Delete(userState);
        }

        private CalcState State
        {
            get { return (CalcState)typeof(fmMain).GetField("cs", Private).GetValue(fm); }
        }

        private string Display
        {
            get { return ((TextBox)typeof(fmMain).GetField("tbDisplay", Private).GetValue(fm)).Text; }
        }

        /// <summary>
        /// Buttons are clicked in the order given, just as a user would press them.
        /// </summary>
        private void Press(params GButton[] buttons)
        {
            foreach (GButton b in buttons)
            {
                b.PerformClick();
            }
        }

        /// <summary>
        /// Calls the form's private KeyDown handler directly, with the form as sender, instead of
        /// posting real key messages to the window.
        /// </summary>
        private void Type(params Keys[] keys)
        {
            MethodInfo keyDown = typeof(fmMain).GetMethod("fmMain_KeyDown", Private);
            foreach (Keys k in keys)
            {
                keyDown.Invoke(fm, new object[] { fm, new KeyEventArgs(k) });
            }
        }

        /// <summary>
        /// Finds the overload that takes one string, so args must hold exactly one path.
        /// </summary>
        private void Call(string method, params object[] args)
        {
            typeof(fmMain).GetMethod(method, Private, null, new[] { typeof(string) }, null).Invoke(fm, args);
        }

        /// <summary>
        /// After the window grows to twice its size, button A must be more than 1.5 times its old
        /// width and Enter must stay more than twice as tall as A. Nothing is asserted about the
        /// size command; the test only needs WndProc to accept it without throwing.
        /// </summary>
        [Fact]
        public void WindowOpensWithTheFaceThatScales()
        {
            Assert.Equal("0.000", Display);
            Assert.NotNull(fm.pnCalcFace.BackgroundImage);
            Assert.NotNull(fm.Icon);
            int width = fm.BnA.Width;
            fm.Size = new System.Drawing.Size(fm.Width * 2, fm.Height * 2);
            Application.DoEvents();
            Assert.True(fm.BnA.Width > width * 3 / 2);
            Assert.True(fm.BnEnt.Height > fm.BnA.Height * 2);

            // Sizing by the window's frame comes in as the system command SC_SIZE.
            Message size = Message.Create(fm.Handle, 0x0112, (IntPtr)61440, IntPtr.Zero);
            // WndProc is protected, so it is called through reflection with the message built
            // above.
            typeof(fmMain).GetMethod("WndProc", Private).Invoke(fm, new object[] { size });
        }

        /// <summary>
        /// 1.5 ENTER 2 × gives 3, shown with three decimals.
        /// </summary>
        [Fact]
        public void ButtonsCalculate()
        {
            int height = ((TextBox)typeof(fmMain).GetField("tbDisplay", Private).GetValue(fm)).Height;
            Press(fm.Bn1, fm.BnDp, fm.Bn5, fm.BnEnt, fm.Bn2, fm.BnMul);
            Assert.Equal("3.000", Display);

            // The display keeps its box while its font follows the text.
            Assert.Equal(height, ((TextBox)typeof(fmMain).GetField("tbDisplay", Private).GetValue(fm)).Height);
        }

        /// <summary>
        /// 12 ENTER 30 + gives 42. Back then removes the 7 that was being typed, so 4 is keyed
        /// instead and 42 / 4 gives 10.5.
        /// </summary>
        [Fact]
        public void KeyboardPressesTheSameKeys()
        {
            Type(Keys.D1, Keys.D2, Keys.Return, Keys.D3, Keys.D0, Keys.Add);
            Assert.Equal("42.000", Display);
            Type(Keys.D7, Keys.Back, Keys.D4, Keys.Divide);
            Assert.Equal("10.500", Display);
        }

        /// <summary>
        /// In hex, 42 shows as 2a, with leading zeros while the zeros flag is on. Clearing that
        /// flag drops them. Choosing a precision from the combo box switches from SI to fixed with
        /// five decimals.
        /// </summary>
        [Fact]
        public void MenusChangeTheDisplayAndKeepTheirChecks()
        {
            Type(Keys.D4, Keys.D2);
            fm.tsmiModeHex.PerformClick();
            Assert.Equal("002a h", Display);
            Assert.True(fm.tsmiModeHex.Checked);
            Assert.False(fm.tsmiModeFloat.Checked);

            fm.tsmiFlagsZeros.PerformClick();
            Assert.Equal("2a h", Display);
            fm.tsmiOptions8bit.PerformClick();
            fm.tsmiOptionsUnsigned.PerformClick();
            Assert.True(fm.tsmiOptions8bit.Checked && fm.tsmiOptionsUnsigned.Checked);
            Assert.False(fm.tsmiOptions16bit.Checked || fm.tsmiOptions2sComp.Checked);

            // Keys that change a mode bring the menu checks along.
            Press(fm.BnDEC);
            Assert.True(fm.tsmiModeDec.Checked);
            Assert.False(fm.tsmiModeHex.Checked);

            fm.tsmiModeSI.PerformClick();
            Assert.Equal("4.200000E+01", Display);
            fm.tscbModePrecision.SelectedItem = "5";
            Assert.Equal("42.00000", Display);
            Assert.False(fm.tsmiModeSI.Checked);
        }

        /// <summary>
        /// Loading the shipped file must give the same state as a new CalcState. Only the text from
        /// the first "--&gt;" onward is compared, so whatever comes before it is ignored. If either
        /// text lacks that marker, IndexOf gives -1 and Substring throws.
        /// </summary>
        [Fact]
        public void ShippedDefaultsAreANewCalcState()
        {
            // Options > Clear State loads the CalcState.xml that ships beside WRPN.exe.
            string defaults = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalcState.xml");
            Type(Keys.D4, Keys.D2);
            fm.tsmiModeHex.PerformClick();
            Call("LoadState", defaults);
            string expected = new CalcState().Serialize();
            string actual = State.Serialize();
            Assert.Equal(expected.Substring(expected.IndexOf("-->")), actual.Substring(actual.IndexOf("-->")));
        }

        /// <summary>
        /// F3 in hex, copied; two backspaces clear X to zero, and paste puts f3 back.
        /// </summary>
        [Fact]
        public void CopyThenPastePutsTheDisplayBackIntoX()
        {
            fm.tsmiModeHex.PerformClick();
            Press(fm.BnF, fm.Bn3);
            fm.tsmiEditCopy.PerformClick();
            Press(fm.BnBSP, fm.BnBSP);
            Assert.Equal("0000 h", Display);
            fm.tsmiEditPaste.PerformClick();
            Assert.Equal("00f3 h", Display);
        }

        /// <summary>
        /// 6 STO 5 puts 6 in register 5 before HEX is pressed. Pressing DEC and 1 after the save
        /// changes the state, so the checks after the load show that it was read back from the
        /// file.
        /// </summary>
        [Fact]
        public void StateIsSavedLoadedAndKeptOverARestart()
        {
            string file = Path.Combine(Path.GetTempPath(), "WRPN-test-state.xml");
            Press(fm.Bn6, fm.BnSTO, fm.Bn5, fm.BnHEX);
            Call("SaveState", file);
            Press(fm.BnDEC, fm.Bn1);
            Call("LoadState", file);
            Assert.Equal(6L, State.Reg[5].BiVal.ToLong());
            Assert.Equal(CalcState.CalcOpMode.Hex, State.OpMode);
            File.Delete(file);

            // Closing saves the state for the next start.
            fm.Close();
            fmMain next = new fmMain();
            next.Show();
            Application.DoEvents();
            CalcState cs = (CalcState)typeof(fmMain).GetField("cs", Private).GetValue(next);
            Assert.Equal(6L, cs.Reg[5].BiVal.ToLong());
            Assert.True(next.tsmiModeHex.Checked);
            next.tsmiOptionsSave.PerformClick();
            // The second window is closed here, because Dispose only handles the first one.
            next.Close();
        }

        /// <summary>
        /// Pumps messages every 10 ms while a run is flagged or the display still says it is
        /// running, for at most 20 seconds. A timeout does not fail here; the caller's checks fail
        /// instead. Twenty more short pumps let updates that were already posted reach the display.
        /// </summary>
        private void WaitForTheRun()
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while ((State.PrgmRunning || Display.StartsWith("Running")) && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Y is set before X. Running always starts from the first line, with the given lines
        /// replacing any program already in memory.
        /// </summary>
        private void Run(double x, double y, params string[] lines)
        {
            State.PrgmMemory.Clear();
            State.PrgmMemory.AddRange(lines);
            State.PrgmPosition = 0;
            State.Stack.Y.FVal = y;
            State.Stack.X.FVal = x;
            Press(fm.BnRS);
            WaitForTheRun();
        }

        [Fact]
        public void ProgramKeyedThenRunByRS()
        {
            Press(fm.BnGKey, fm.BnRS, fm.BnGKey, fm.BnGTO, fm.BnA, fm.Bn2, fm.BnMul, fm.BnGKey, fm.BnGSB);
            Assert.Equal("004-    43 21", Display);
            Assert.Equal(new[] { "43 22 0A", "      02", "      20", "   43 21" }, State.PrgmMemory);
            Press(fm.BnGKey, fm.BnRS, fm.Bn2, fm.Bn1, fm.BnRS);
            WaitForTheRun();
            Assert.Equal("42.000", Display);
            Assert.Equal(0, State.PrgmPosition);

            // GSB label from the keyboard, then SST one line at a time.
            Press(fm.BnGSB, fm.BnA);
            WaitForTheRun();
            Assert.Equal("84.000", Display);
            // After RTN the position is 0. The first SST runs LBL A and the second keys 2, so the
            // display shows the digit being entered. The third SST multiplies: 84 × 2 = 168.
            Press(fm.BnSST, fm.BnSST);
            Assert.Equal("2", Display);
            Press(fm.BnSST);
            Assert.Equal("168.000", Display);
        }

        [Fact]
        public void FalseTestsSkipTheNextLine()
        {
            // Each test with X and Y that make it true, then with X and Y that make it false.
            string[][] tests =
            {
                new[] { "   43 00", "1", "2", "2", "2" }, new[] { "   43 01", "1", "2", "3", "2" },
                new[] { "   43 02", "-1", "0", "0", "0" }, new[] { "   43 03", "3", "2", "2", "2" },
                new[] { "   43 30", "1", "0", "0", "0" }, new[] { "   43 48", "1", "0", "0", "0" },
                new[] { "   43 49", "2", "2", "1", "2" }, new[] { "   43 40", "0", "0", "1", "0" }
            };
            // In each row, t[1] and t[2] are the X and Y that make the test true, and t[3] and
            // t[4] the ones that make it false. i takes only the values 1 and 3.
            foreach (string[] t in tests)
            {
                // The test, then g SF 0 that runs only when it is true.
                for (int i = 1; i <= 3; i += 2)
                {
                    // Flag 0 is cleared first, so only the SF line can set it.
                    State.Flags[0] = false;
                    Run(double.Parse(t[i]), double.Parse(t[i + 1]), t[0], "43 04 00");
                    Assert.Equal(i == 1, State.Flags[0]);
                }
            }

            // F? and B? test, DSZ skips when I reaches zero.
            State.Flags[2] = true;
            // Flag 2 is set, so 1 is keyed. Flag 1 is not set, so the line keying 2 is skipped and
            // X stays 1.
            Run(3, 0, "43 06 02", "      01", "43 06 01", "      02");
            Assert.Equal("1.000", Display);
            State.OpMode = CalcState.CalcOpMode.Hex;
            State.Stack.Y.BiVal = new BigInt(5, 16, BigInt.ArithMode.TwosComp);
            State.Stack.X.BiVal = new BigInt(1, 16, BigInt.ArithMode.TwosComp);
            State.PrgmMemory.Clear();
            State.PrgmMemory.AddRange(new[] { "   42 06", "      07", "      00", "   42 06", "      09" });
            State.PrgmPosition = 0;
            Press(fm.BnRS);
            WaitForTheRun();
            // Bit 1 of 5 is clear, so 7 is skipped; B? drops the stack, so bit 0 of 5 is tested
            // next: it is set, so 9 is keyed.
            Assert.Equal("0009 h", Display);
            Assert.Equal(5L, State.Stack.Y.BiVal.ToLong());
            State.OpMode = CalcState.CalcOpMode.Float;
            State.RegIndex.FVal = 2;
            // With I = 2, the first DSZ leaves 1, so 7 is keyed. The second leaves 0, so 8 is
            // skipped and 9 is keyed, which puts 7 in Y.
            Run(0, 0, "   43 23", "      07", "   43 23", "      08", "      09");
            Assert.Equal(9.0, State.Stack.X.FVal);
            Assert.Equal(7.0, State.Stack.Y.FVal);
            Assert.Equal(0.0, State.RegIndex.FVal);
        }

        [Fact]
        public void SubroutinesReturnAndErrorsStopTheRun()
        {
            // GSB I, nested GSB and RTN; R/S stops and goes on.
            State.RegIndex.FVal = 1;
            Run(0, 0, "   21 32", "      01", "      31", "      02", "   43 21", "43 22 01", "   21 02", "      03",
                "   43 21", "43 22 02", "      04", "   43 21");
            Assert.Equal("1.000", Display);
            Assert.Equal(3.0, State.Stack.Y.FVal);
            Assert.Equal(4.0, State.Stack.Z.FVal);
            Press(fm.BnRS);
            WaitForTheRun();
            Assert.Equal(2.0, State.Stack.X.FVal);
            Assert.Equal(0, State.PrgmPosition);

            // A fifth pending GSB is Error 5, a missing label Error 4; the display keeps them.
            Run(0, 0, "43 22 00", "   21 00");
            Assert.Equal("Error 5", Display);
            Assert.Equal(4, State.PrgmRetStack.Count);
            // ON clears the error, so the next run and the final display start from a normal
            // state.
            Press(fm.BnON);
            Run(0, 0, "   22 05");
            Assert.Equal("Error 4", Display);
            Press(fm.BnON);
            Assert.Equal("0.000", Display);
        }

        [Fact]
        public void AKeyPressedDuringARunGoesInAfterTheLineItStops()
        {
            // LBL 1, 1, +, GTO 1 counts until a key stops it; that key then goes in by itself.
            State.PrgmMemory.Clear();
            State.PrgmMemory.AddRange(new[] { "43 22 01", "      01", "      40", "   22 01" });
            // The sleep varies from 5 to 11 ms over the 30 rounds, so the key lands at different
            // points in the loop. Each round X must end in the digit 5; the message names the
            // round and value if not.
            for (int i = 0; i < 30; i++)
            {
                State.PrgmPosition = 0;
                Press(fm.BnRS);
                Thread.Sleep(5 + i % 7);
                Press(fm.Bn5);
                WaitForTheRun();
                Assert.True(State.Stack.X.FVal % 10 == 5, "round " + i + ": " + State.Stack.X.FVal);
            }
        }

        [Fact]
        public void FlagKeysMoveTheFlagsMenu()
        {
            // g 4 1 sets flag 1. g 5 3 clears flag 3, which unchecks the leading-zeros menu item.
            Press(fm.BnGKey, fm.Bn4, fm.Bn1);
            Assert.True(fm.tsmiFlagsUser1.Checked);
            Press(fm.BnGKey, fm.Bn5, fm.Bn3);
            Assert.False(fm.tsmiFlagsZeros.Checked);
        }

        /// <summary>
        /// Each extra window is shown, checked for its image or icon, then closed and disposed by
        /// its using block.
        /// </summary>
        [Fact]
        public void AboutAndBackPanelOpen()
        {
            using (fmAbout about = new fmAbout())
            {
                about.Show();
                Assert.NotNull(about.Icon);
                about.Close();
            }
            using (fmBackPanel back = new fmBackPanel())
            {
                back.Show();
                Assert.NotNull(back.BackgroundImage);
                back.Close();
            }
        }
    }
}
