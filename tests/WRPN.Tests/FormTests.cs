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
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string userState = Path.Combine(Application.UserAppDataPath, "CalcState.xml");
        private readonly fmMain fm;

        public FormTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            File.Delete(userState);
            fm = new fmMain();
            fm.Show();
            Application.DoEvents();
        }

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

        private void Press(params GButton[] buttons)
        {
            foreach (GButton b in buttons)
            {
                b.PerformClick();
            }
        }

        private void Type(params Keys[] keys)
        {
            MethodInfo keyDown = typeof(fmMain).GetMethod("fmMain_KeyDown", Private);
            foreach (Keys k in keys)
            {
                keyDown.Invoke(fm, new object[] { fm, new KeyEventArgs(k) });
            }
        }

        private void Call(string method, params object[] args)
        {
            typeof(fmMain).GetMethod(method, Private, null, new[] { typeof(string) }, null).Invoke(fm, args);
        }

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
        }

        [Fact]
        public void ButtonsCalculate()
        {
            Press(fm.Bn1, fm.BnDp, fm.Bn5, fm.BnEnt, fm.Bn2, fm.BnMul);
            Assert.Equal("3.000", Display);
        }

        [Fact]
        public void KeyboardPressesTheSameKeys()
        {
            Type(Keys.D1, Keys.D2, Keys.Return, Keys.D3, Keys.D0, Keys.Add);
            Assert.Equal("42.000", Display);
            Type(Keys.D7, Keys.Back, Keys.D4, Keys.Divide);
            Assert.Equal("10.500", Display);
        }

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

        [Fact]
        public void ShippedDefaultsAreANewCalcState()
        {
            // Options > Clear State loads the CalcState.xml that ships beside WRPN.exe.
            string defaults = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalcState.xml");
            Type(Keys.D4, Keys.D2);
            fm.tsmiModeHex.PerformClick();
            Call("LoadState", defaults);
            Assert.Equal(new CalcState().Serialize().Substring(80), State.Serialize().Substring(80));
        }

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
            next.Close();
        }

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
