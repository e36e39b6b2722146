/*
 * Drives the calculator window by turning on-screen keys, keyboard shortcuts and menu commands
 * into key codes or direct state changes. Key codes go to the Calculator, and the DisplayPacket it
 * returns is painted into the display and into the f, g, C, G and PRGM lamps. The form and the
 * Calculator share one CalcState, so menu handlers write to it directly and then ask for a fresh
 * packet with ProcessKey(-1). Stored programs run on a background thread that calls RunLine until
 * memory ends, an error occurs or PrgmRunning is cleared; display updates from that thread go back
 * to the UI thread through Invoke. State is read from and written to CalcState.xml, and the layout
 * is rescaled from a 512 by 320 design grid whenever the window size changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WRPN
{
	/// <summary>
	/// Main calculator form.
	/// </summary>
	public class fmMain : System.Windows.Forms.Form
	{
		// Constants
		private const int CALC_WIDTH = 512;
		/// <summary>
		/// CALC_WIDTH and CALC_HEIGHT are pnCalcFace's design size, as set in InitializeComponent.
		/// fmMain_SizeChanged scales every position and size as a design value times the panel's
		/// current size over these. The button and display constants are sizes on the same grid,
		/// and MIN_FONT and MAX_FONT bound the font search for the lamps.
		/// </summary>
		private const int CALC_HEIGHT = 320;
		private const int DISPLAY_WIDTH = 320;
		private const int DISPLAY_HEIGHT = 38;
		private const int BUTTON_WIDTH = 37;
		private const int BUTTON_HEIGHT = 33;
		private const int MIN_FONT = 5;
		private const int MAX_FONT = 100;

		/// <summary>
		/// Both imports bind the same user32 SystemParametersInfo entry point with different
		/// last-parameter shapes. This one reads a value through an out int, and the one below
		/// passes the new value by value, matching how the SPI get and set actions take their
		/// argument.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="SystemParametersInfo", CharSet=CharSet.Auto)]
		public static extern int GetSystemParametersInfo(int uAction, int uParam, out int lpvParam, int fuWinIni);
	
		[DllImport("user32.dll", EntryPoint="SystemParametersInfo", CharSet=CharSet.Auto)]
		public static extern int SetSystemParametersInfo(int uAction, int uParam, int lpvParam, int fuWinIni);

		/// <summary>
		/// These are standard Win32 values used by WndProc. The two SPI actions read and set the
		/// "show window contents while dragging" setting, WM_SYSCOMMAND carries window-menu
		/// commands, and SC_SIZE (0xF000) is the command that starts a resize.
		/// </summary>
		const int SPI_GETDRAGFULLWINDOWS = 38;
		const int SPI_SETDRAGFULLWINDOWS = 37;
		const int WM_SYSCOMMAND          = 0x0112;
		const int SC_SIZE                = 61440;

		/// <summary>
		/// Calculator state shared with c. Menu handlers change it directly, RunProgram and RunLine
		/// read PrgmMemory and PrgmPosition from it, and PrgmRunning is the flag both threads use
		/// to start and stop a program.
		/// </summary>
		private CalcState cs;
		/// <summary>
		/// Turns key codes into DisplayPackets. It is built over cs in fmMain_Load, so it is null
		/// until the form loads.
		/// </summary>
		private Calculator c;
		/// <summary>
		/// Background thread running a stored program. It is null until the first run and
		/// afterwards still points at the finished thread, which WaitForRunThread tests with
		/// IsAlive.
		/// </summary>
		private System.Threading.Thread runThread;
		/// <summary>
		/// Last form size handled by fmMain_SizeChanged, so a SizeChanged event with no real change
		/// skips the relayout and font search.
		/// </summary>
		private int cached_width = 0;
		private int cached_height = 0;

		// Used for printing
		private System.Drawing.Font printFont;
		/// <summary>
		/// Filled by tsmiFilePrint_Click just before printing and read line by line by
		/// pd_PrintPage, together with printFont, as pages are produced.
		/// </summary>
		private System.IO.StringReader streamToPrint;

		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.Panel pnCalcFace;
		internal System.Windows.Forms.ToolStripMenuItem tsmiOptionsUnsigned;
		internal System.Windows.Forms.ToolStripMenuItem tsmiFlags;
		internal System.Windows.Forms.ToolStripMenuItem tsmiFlagsUser0;
		internal System.Windows.Forms.ToolStripMenuItem tsmiFlagsUser1;
		internal System.Windows.Forms.ToolStripMenuItem tsmiFlagsUser2;
		internal System.Windows.Forms.ToolStripMenuItem tsmiFlagsZeros;
		internal System.Windows.Forms.ToolStripMenuItem tsmiFlagsCarry;
		internal System.Windows.Forms.ToolStripMenuItem tsmiFlagsOverflow;
		internal System.Windows.Forms.Label lbPrgm;
		internal System.Windows.Forms.Label lbOverflow;
		internal System.Windows.Forms.Label lbCarry;
		internal System.Windows.Forms.Label lbGkey;
		internal System.Windows.Forms.Label lbFkey;
		internal GButton BnPls;
		internal GButton BnCHS;
		internal GButton BnDp;
		internal GButton Bn0;
		internal GButton BnRCL;
		internal GButton BnSTO;
		internal GButton BnGKey;
		internal GButton BnFKey;
		internal GButton BnON;
		internal GButton BnMin;
		internal GButton Bn3;
		internal GButton Bn2;
		internal GButton Bn1;
		internal GButton BnEnt;
		internal GButton BnBSP;
		internal GButton BnXY;
		internal GButton BnRol;
		internal GButton BnSST;
		internal GButton BnRS;
		internal GButton BnMul;
		internal GButton Bn6;
		internal GButton Bn5;
		internal GButton Bn4;
		internal GButton BnBIN;
		internal GButton BnOCT;
		internal GButton BnDEC;
		internal GButton BnHEX;
		internal GButton BnGTO;
		internal GButton BnGSB;
		internal GButton BnDiv;
		internal GButton Bn9;
		internal GButton Bn8;
		internal GButton Bn7;
		internal GButton BnF;
		internal GButton BnE;
		internal GButton BnD;
		internal GButton BnC;
		internal GButton BnB;
		internal GButton BnA;
		internal System.Windows.Forms.ToolStripMenuItem tsmiOptions2sComp;
		internal System.Windows.Forms.ToolStripMenuItem tsmiOptions1sComp;
		internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator7;
		internal System.Windows.Forms.ToolStripMenuItem tsmiOptions8bit;
		internal System.Windows.Forms.ToolStripMenuItem tsmiOptions16bit;
		internal System.Windows.Forms.ToolStripMenuItem tsmiOptions32bit;
		internal System.Windows.Forms.ToolStripMenuItem tsmiOptions64bit;
		internal System.Windows.Forms.SaveFileDialog sfdMain;
		internal System.Windows.Forms.OpenFileDialog ofdMain;
		internal System.Drawing.Printing.PrintDocument pdProgram;
		internal System.Windows.Forms.PageSetupDialog psdProgram;
		internal System.Windows.Forms.ToolStripMenuItem tsmiHelpAbout;
		internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator9;
		internal System.Windows.Forms.ToolStripMenuItem tsmiHelp;
		internal System.Windows.Forms.ToolStripMenuItem tsmiHelpContents;
		internal System.Windows.Forms.ToolStripMenuItem tsmiHelpIndex;
		internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator6;
		internal System.Windows.Forms.ToolStripMenuItem tsmiOptionsSave;
		internal System.Windows.Forms.ToolStripMenuItem tsmiOptionsClear;
		internal System.Windows.Forms.ToolStripMenuItem tsmiFileOpen;
		internal System.Windows.Forms.MenuStrip msMain;
		internal System.Windows.Forms.ToolStripMenuItem tsmiFile;
		internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator3;
		internal System.Windows.Forms.ToolStripMenuItem tsmiFileSave;
		internal System.Windows.Forms.ToolStripMenuItem tsmiFileSaveAs;
		internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
		internal System.Windows.Forms.ToolStripMenuItem tsmiFilePrint;
		internal System.Windows.Forms.ToolStripMenuItem tsmiFileSetup;
		internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
		internal System.Windows.Forms.ToolStripMenuItem tsmiFileExit;
		internal System.Windows.Forms.ToolStripMenuItem tsmiEdit;
		internal System.Windows.Forms.ToolStripMenuItem tsmiEditCopy;
		internal System.Windows.Forms.ToolStripMenuItem tsmiEditPaste;
		internal System.Windows.Forms.ToolStripMenuItem tsmiMode;
		internal System.Windows.Forms.ToolStripMenuItem tsmiModeFloat;
		internal System.Windows.Forms.ToolStripMenuItem tsmiModeHex;
		internal System.Windows.Forms.ToolStripMenuItem tsmiModeDec;
		internal System.Windows.Forms.ToolStripMenuItem tsmiModeOct;
		internal System.Windows.Forms.ToolStripMenuItem tsmiModeBin;
		internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator5;
		internal System.Windows.Forms.ToolStripMenuItem tsmiModeSI;
		internal System.Windows.Forms.ToolStripMenuItem tsmiModePrecision;
		internal System.Windows.Forms.ToolStripComboBox tscbModePrecision;
		internal System.Windows.Forms.ToolStripMenuItem tsmiOptions;
		internal System.Windows.Forms.PrintDialog pdlProgram;
		private System.Windows.Forms.ToolStripMenuItem tsmiHelpBackPanel;
		private DynamicText tbDisplay;
		private System.Windows.Forms.ToolStripMenuItem tsmiHelpUpdate;


		/// <summary>
		/// Wires the load, resize, key and close handlers, then picks the UI thread's culture from
		/// the NumberFormat setting. ",." selects en-US and ".," selects de-DE, which swaps the
		/// group and decimal separators; any other value keeps the culture Windows supplied.
		/// </summary>
		public fmMain()
		{
			InitializeComponent();

			// Save state on exit
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(fmMain_FormClosing);

			// Keyboard support
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(fmMain_KeyDown);

			// Resizing support
			this.SizeChanged += new System.EventHandler(fmMain_SizeChanged);
			this.Load += new System.EventHandler(fmMain_Load);
			this.Shown += new System.EventHandler(fmMain_Shown);

			// Number format selection
			switch (WRPN.Properties.Settings.Default.NumberFormat)
			{
				case ",.":
					System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
					break;
				case ".,":
					System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
					break;
			}
		}

		/// <summary>
		/// Every GButton on the panel is routed to Button_Click, which reads its KeyCode, so a
		/// button added to pnCalcFace with a KeyCode needs no further wiring. A nonzero FontSize
		/// setting fixes the display font and turns off its auto scaling. The saved state is then
		/// loaded, and a refresh packet with MenuNeedsUpdating forced on paints both the display
		/// and the menu checks.
		/// </summary>
		private void fmMain_Load(object sender, System.EventArgs e)
		{
			// Connect all of the buttons to the generic handler
			foreach (System.Windows.Forms.Control ctrl in pnCalcFace.Controls)
			{
				if (ctrl is GButton)
				{
					ctrl.Click += new System.EventHandler(Button_Click);
				}
			}

			// LoadState below calls Deserialize on this same object and never reassigns cs, so c
			// and the form keep sharing one state.
			this.cs = new CalcState();
			this.c = new Calculator(cs);

			if (WRPN.Properties.Settings.Default.FontSize != 0)
			{
				this.tbDisplay.AutoScale = false;
				this.tbDisplay.Font = new System.Drawing.Font(this.tbDisplay.Font.FontFamily, WRPN.Properties.Settings.Default.FontSize);
			}

			LoadState();

			DisplayPacket p = this.c.ProcessKey(-1);
			// Forcing MenuNeedsUpdating makes ProcessPacket call UpdateMenu, so the menu checks
			// match the loaded state even if the packet did not ask for it.
			p.MenuNeedsUpdating = true;
			ProcessPacket(p);
		}

		/// <summary>
		/// Rescales every control from its design position: x becomes x * panelWidth / 512 and y
		/// becomes y * panelHeight / 320, using integer division. For a 1024 by 640 panel, BnPls at
		/// (445, 264) moves to (890, 528) and each button becomes 74 by 66. At 700 wide, 37 * 700 /
		/// 512 truncates to 50. The display is scaled the same way, and then a font size is
		/// searched for the lamp labels.
		/// </summary>
		private void fmMain_SizeChanged(object sender, System.EventArgs e)
		{
			if ((cached_width != this.Width) || (cached_height != this.Height))
			{
				cached_width = this.Width;
				cached_height = this.Height;
				int x;
				int y;
				int h;

				// Resize all the buttons
				int w = pnCalcFace.Width * BUTTON_WIDTH / CALC_WIDTH;
				h = pnCalcFace.Height * BUTTON_HEIGHT / CALC_HEIGHT;

				foreach (System.Windows.Forms.Control ctrl in pnCalcFace.Controls)
				{
					if (ctrl is GButton)
					{
						GButton bn = (GButton) ctrl;

						x = bn.X * pnCalcFace.Width / CALC_WIDTH;
						y = bn.Y * pnCalcFace.Height / CALC_HEIGHT;
						bn.Location = new Point(x, y);

						// 54 is BnEnt's KeyCode, so only the Enter key gets the tall 84-unit
						// design height; at a panel height of 640 that is 640 * 84.0 / 320 = 168
						// pixels.
						if (bn.KeyCode == 54)
						{
							// ENT is twice as tall
							bn.Height = (int)(pnCalcFace.Height * 84.0 / CALC_HEIGHT);
						}
						else
						{
							// Other buttons are normal size
							bn.Height = h;
						}
						bn.Width = w;
					}
				}

				// Repopulate the display
				x = 54 * pnCalcFace.Width / CALC_WIDTH;
				y = 31 * pnCalcFace.Height / CALC_HEIGHT;
				w = pnCalcFace.Width * DISPLAY_WIDTH / CALC_WIDTH;
				h = pnCalcFace.Height * DISPLAY_HEIGHT / CALC_HEIGHT;

				tbDisplay.Location = new Point(x, y);
				tbDisplay.Width = w;
				tbDisplay.Height = h;
				tbDisplay.Refresh();

				// Adjust status lamps
				float f = MIN_FONT;
				// d and h2 are the display's inner width and height after its margins. The search
				// below stops once the text reaches d or the font passes h2 / 1.5.
				int d = tbDisplay.Width - tbDisplay.Margin.Right - tbDisplay.Margin.Left;
				int h2 = tbDisplay.Height - tbDisplay.Margin.Top - tbDisplay.Margin.Bottom;
				float temp_height = h2 / 1.5f;

				// Figure the font we can use to fit the display panel
				Graphics g = this.CreateGraphics();
				TextFormatFlags flags = TextFormatFlags.Default;
				System.Drawing.Size p = new System.Drawing.Size(int.MaxValue, int.MaxValue);
				Font tempFont = new Font(this.tbDisplay.Font.FontFamily, f);
				int width = TextRenderer.MeasureText(g, "00000000 00000000 00000000 00000000 .b.", tempFont, p, flags).Width;

				while ((width < d) && (f <= MAX_FONT) && (f <= temp_height))
				{
					f++;
					tempFont.Dispose();
					tempFont = new Font(this.tbDisplay.Font.FontFamily, f);
					width = TextRenderer.MeasureText(g, "00000000 00000000 00000000 00000000 .b.", tempFont, p, flags).Width;
				}
				tempFont.Dispose();
				f -= 1.25f;
				g.Dispose();

				// Resize all the status lamps
				Font newFont = new Font("Microsoft Sans Serif", f * 0.6f);
				Font oldFont = lbPrgm.Font;
				y = 55 * pnCalcFace.Height / CALC_HEIGHT;

				foreach (System.Windows.Forms.Control ctrl in pnCalcFace.Controls)
				{
					if (ctrl is System.Windows.Forms.Label)
					{
						// Each label's Tag holds its design x as text, for example "320" on
						// lbPrgm, which moves to x = 640 on a 1024-wide panel. All lamps share one
						// row at design y 55.
						x = Convert.ToInt32(ctrl.Tag) * pnCalcFace.Width / CALC_WIDTH;
						ctrl.Location = new Point(x, y);
						ctrl.Font = newFont;
					}
				}
				oldFont.Dispose();

				// Force an update
				if (tbDisplay.AutoScale)
				{
					string s = tbDisplay.Text;
					tbDisplay.Text = "";
					tbDisplay.Text = s;
				}
			}
		}

		/// <summary>
		/// Every GButton click comes here. Any key except 49, BnRS's code, clears PrgmRunning to
		/// stop a running program, and WaitForRunThread lets that thread finish its current line
		/// before the new key reaches c. For those keys the two threads do not feed c at once. With
		/// 49, PrgmRunning stays set, the wait returns at once and the key goes straight to the
		/// calculator. The packet may then request a full run on a new background thread, or one
		/// line run here with SingleStep set so RunLine displays its result.
		/// </summary>
		private void Button_Click(object sender, System.EventArgs e)
		{
			// Handles all the button clicks
			GButton bn = (GButton) sender;

			// Clear the flag unless ON is pressed
			c.SingleStep = false;

			// Kill any program that may be running
			if (bn.KeyCode != 49)
			{
				cs.PrgmRunning = false;
			}

			WaitForRunThread();

			// Do it and get the result
			DisplayPacket p = this.c.ProcessKey(bn.KeyCode);
			ProcessPacket(p);

			// Start any requests
			if (p.Start == DisplayPacket.StartType.RunProgram)
			{
				// IsBackground lets the process exit even if a program is still running when the
				// last foreground thread ends.
				runThread = new System.Threading.Thread(RunProgram) { IsBackground = true };
				runThread.Start();
			}
			else if (p.Start == DisplayPacket.StartType.RunLine)
			{
				c.SingleStep = true;
				RunLine();
			}
		}

		/// <summary>
		/// Maps a DisplayPacket onto the lamps and the display. With a positive Delay, the
		/// alternate text is shown and DoEvents paints it. The UI thread then sleeps for Delay
		/// milliseconds, leaving input frozen, before the main text replaces it. With no delay, a
		/// nonempty AlternateText takes the place of DisplayText until the next packet.
		/// </summary>
		private void ProcessPacket(DisplayPacket p)
		{
			// Process a DisplayPacket to update the screen
			if (p.F_Annunciator)
			{
				this.lbFkey.Text = "f";
			}
			else
			{
				this.lbFkey.Text = string.Empty;
			}

			if (p.G_Annunciator)
			{
				this.lbGkey.Text = "g";
			}
			else
			{
				this.lbGkey.Text = string.Empty;
			}

			if (p.Carry_Annunciator)
			{
				this.lbCarry.Text = "C";
			}
			else
			{
				this.lbCarry.Text = string.Empty;
			}

			if (p.Overflow_Annunciator)
			{
				this.lbOverflow.Text = "G";
			}
			else
			{
				this.lbOverflow.Text = string.Empty;
			}

			if (p.Prgm_Annunciator)
			{
				this.lbPrgm.Text = "PRGM";
			}
			else
			{
				this.lbPrgm.Text = string.Empty;
			}

			if (p.Beep)
			{
				System.Media.SystemSounds.Beep.Play();
			}

			if (p.MenuNeedsUpdating)
			{
				UpdateMenu();
			}

			if (p.Delay > 0)
			{
				// Show Alt display for a little while
				SetDisplayText(p.AlternateText);
				Application.DoEvents();
				System.Threading.Thread.Sleep(p.Delay);
				SetDisplayText(p.DisplayText);
			}
			else
			{
				if (String.IsNullOrEmpty(p.AlternateText))
				{
					SetDisplayText(p.DisplayText);
				}
				else
				{
					SetDisplayText(p.AlternateText);
				}
			}
		}

		/// <summary>
		/// KeyPreview is set in InitializeComponent, so the form sees keys before the focused
		/// control. Each key becomes a PerformClick on the matching button and runs the same
		/// Button_Click path as a mouse press. Shift+8 maps to multiply, and Ctrl+C and Ctrl+V go
		/// to the Edit menu. A plain V does nothing, and any key not listed beeps except the three
		/// ignored at the end.
		/// </summary>
		private void fmMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.BnEnt.Focus();
			switch (e.KeyCode)
			{
				case System.Windows.Forms.Keys.D0:
				case System.Windows.Forms.Keys.NumPad0:
					this.Bn0.PerformClick();
					break;
				case System.Windows.Forms.Keys.D1:
				case System.Windows.Forms.Keys.NumPad1:
					this.Bn1.PerformClick();
					break;
				case System.Windows.Forms.Keys.D2:
				case System.Windows.Forms.Keys.NumPad2:
					this.Bn2.PerformClick();
					break;
				case System.Windows.Forms.Keys.D3:
				case System.Windows.Forms.Keys.NumPad3:
					this.Bn3.PerformClick();
					break;
				case System.Windows.Forms.Keys.D4:
				case System.Windows.Forms.Keys.NumPad4:
					this.Bn4.PerformClick();
					break;
				case System.Windows.Forms.Keys.D5:
				case System.Windows.Forms.Keys.NumPad5:
					this.Bn5.PerformClick();
					break;
				case System.Windows.Forms.Keys.D6:
				case System.Windows.Forms.Keys.NumPad6:
					this.Bn6.PerformClick();
					break;
				case System.Windows.Forms.Keys.D7:
				case System.Windows.Forms.Keys.NumPad7:
					this.Bn7.PerformClick();
					break;
				case System.Windows.Forms.Keys.D8:
					// Modifiers must equal Shift exactly, so Ctrl+Shift+8 still enters 8.
					if (e.Modifiers == Keys.Shift)
					{
						this.BnMul.PerformClick();
					}
					else
					{
						this.Bn8.PerformClick();
					}
					break;
				case System.Windows.Forms.Keys.NumPad8:
					this.Bn8.PerformClick();
					break;
				case System.Windows.Forms.Keys.D9:
				case System.Windows.Forms.Keys.NumPad9:
					this.Bn9.PerformClick();
					break;
				case System.Windows.Forms.Keys.A:
					this.BnA.PerformClick();
					break;
				case System.Windows.Forms.Keys.B:
					this.BnB.PerformClick();
					break;
				case System.Windows.Forms.Keys.C:
					if (e.Modifiers == Keys.Control)
					{
						this.tsmiEditCopy.PerformClick();
					}
					else
					{
						this.BnC.PerformClick();
					}
					break;
				case System.Windows.Forms.Keys.D:
					this.BnD.PerformClick();
					break;
				case System.Windows.Forms.Keys.E:
					this.BnE.PerformClick();
					break;
				case System.Windows.Forms.Keys.F:
					this.BnF.PerformClick();
					break;
				case System.Windows.Forms.Keys.V:
					if (e.Modifiers == Keys.Control)
					{
						this.tsmiEditPaste.PerformClick();
					}
					break;
				case System.Windows.Forms.Keys.Add:
				// Oemplus is matched with or without Shift, and OemQuestion below likewise, so the
				// unshifted keys at those positions also add or divide.
				case System.Windows.Forms.Keys.Oemplus:
					this.BnPls.PerformClick();
					break;
				case System.Windows.Forms.Keys.Multiply:
					this.BnMul.PerformClick();
					break;
				case System.Windows.Forms.Keys.Return:
					this.BnEnt.PerformClick();
					break;
				case System.Windows.Forms.Keys.Subtract:
				case System.Windows.Forms.Keys.OemMinus:
					this.BnMin.PerformClick();
					break;
				case System.Windows.Forms.Keys.Decimal:
				case System.Windows.Forms.Keys.OemPeriod:
					this.BnDp.PerformClick();
					break;
				case System.Windows.Forms.Keys.Divide:
				case System.Windows.Forms.Keys.OemQuestion:
					this.BnDiv.PerformClick();
					break;
				case System.Windows.Forms.Keys.Back:
					this.BnBSP.PerformClick();
					break;
				case System.Windows.Forms.Keys.ControlKey:
				case System.Windows.Forms.Keys.NumLock:
				case System.Windows.Forms.Keys.Shift:
					break;
				default:
					System.Media.SystemSounds.Beep.Play();
					break;
			}
		}

		/// <summary>
		/// When a program is running, key code 49, BnRS's code, is sent to the calculator, and
		/// WaitForRunThread then waits on the thread while PrgmRunning is false. The state file is
		/// written only when SaveOnExit is set, which the Options menu toggles.
		/// </summary>
		private void fmMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Make sure the system isn't busy
			if (cs.PrgmRunning)
			{
				// Generate a solid ON key to stop the thread
				this.c.ProcessKey(49);
				// Give it time to clean up
				WaitForRunThread();
			}

			// Find the state file and store it
			if (cs.SaveOnExit)
			{
				SaveState();

			}
		}

		/// <summary>
		/// Refreshes the menu checks once the form is visible; fmMain_Load has already done so
		/// through its packet.
		/// </summary>
		private void fmMain_Shown(object sender, System.EventArgs e)
		{
			UpdateMenu();
		}

		/// <summary>
		/// Runs on runThread and executes lines from PrgmPosition until memory ends, RunLine
		/// reports an error, or PrgmRunning goes false. The closing refresh packet is built on this
		/// thread, because the ProcessKey(-1) argument is evaluated before Invoke; ProcessPacket
		/// then shows it on the UI thread. An error return skips that refresh, leaving RunLine's
		/// error text on the display.
		/// </summary>
		private void RunProgram()
		{
			while (cs.PrgmPosition < cs.PrgmMemory.Count)
			{
				// Process the next line of program code
				if (RunLine())
				{
					// Error
					cs.PrgmRunning = false;
					return;
				}

				if (cs.PrgmRunning == false)
				{
					// Breakpoint or interrupt
					break;
				}
			}

			// Program is done, clear running flag, and show it from the form's thread
			cs.PrgmRunning = false;
			this.Invoke(new Action<DisplayPacket>(ProcessPacket), c.ProcessKey(-1));
		}

		/// <summary>
		/// Loops while the program thread is alive and PrgmRunning is false, meaning the thread was
		/// told to stop but has not finished its line. DoEvents keeps the message loop running
		/// between 10 ms joins, because that thread shows output through Invoke, which blocks until
		/// the UI thread processes it. A plain Join could deadlock. The loop also ends if
		/// PrgmRunning becomes true again.
		/// </summary>
		private void WaitForRunThread()
		{
			// A stopped program's thread ends the line it is on, showing it through this thread
			while (runThread != null && runThread.IsAlive && !cs.PrgmRunning)
			{
				Application.DoEvents();
				runThread.Join(10);
			}
		}

		/// <summary>
		/// Decodes one program line into key codes, replays them through c.ProcessKey, then
		/// advances PrgmPosition. It returns true to stop execution: on a position out of range, a
		/// line that fails to parse, or a packet whose AlternateText starts with "Error". False
		/// means continue. Leading spaces choose the layout: six for one key, three for two keys,
		/// none for three, each key written as two hexadecimal characters.
		/// </summary>
		private bool RunLine()
		{
			// Runs the line of the PRGM Memory at PrgmPosition
			if (cs.PrgmPosition < 0 || cs.PrgmPosition >= cs.PrgmMemory.Count)
			{
				return true;
			}

			string s = cs.PrgmMemory[cs.PrgmPosition];

			// First, parse the string that was entered into the program memory
			DisplayPacket p;
			bool skipAdvance = false;

			// Six leading spaces mean one key in characters 6 and 7, read as hex, so "      0A"
			// becomes key code 10. This test must come before the three-space test, which would
			// also match.
			if (s.StartsWith("      "))
			{
				// xxx - ZZ
				try
				{
					int key = int.Parse(s.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
					p = c.ProcessKey(key);
				}
				catch
				{
					MessageBox.Show("Corrupted Program Memory at line " + cs.PrgmPosition.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return true;
				}
			}
			else if (s.StartsWith("   "))
			{
				// 000 - xx Z
				try
				{
					// A '.' at index 6 marks digit entry: the key in characters 3 and 4, then 72
					// (BnDp's code), then the single hex digit at index 7. For example, "   0A .3"
					// sends 10, 72 and 3. Otherwise the second key sits in characters 6 and 7.
					if (s[6] == '.')
					{
						// Digit entry case
						int key1 = int.Parse(s.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
						int key2 = int.Parse(s.Substring(7, 1), System.Globalization.NumberStyles.HexNumber);
						c.ProcessKey(key1);
						c.ProcessKey(72);
						p = c.ProcessKey(key2);
					}
					else
					{
						int key1 = int.Parse(s.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
						int key2 = int.Parse(s.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
						c.ProcessKey(key1);
						p = c.ProcessKey(key2);
						// 67, 33 and 34 are the KeyCodes of BnGKey, BnGSB and BnGTO. For these
						// lines PrgmPosition is left where the keys put it instead of being
						// stepped past the line.
						if (key1 == 67 && key2 == 33)
						{
							// Check for [g] [GSB] all alone, don't auto advance
							skipAdvance = true;
						}

						// Check for GTO or GSB
						if (key1 == 34 || key1 == 33)
						{
							skipAdvance = true;
						}
					}
				}
				catch
				{
					MessageBox.Show("Corrupted Program Memory at line " + cs.PrgmPosition.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return true;
				}

			}
			else
			{
				// 000 - xx yy zz
				try
				{
					int key1 = int.Parse(s.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
					int key2 = int.Parse(s.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
					int key3 = int.Parse(s.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
					c.ProcessKey(key1);
					c.ProcessKey(key2);
					p = c.ProcessKey(key3);
				}
				catch
				{
					MessageBox.Show("Corrupted Program Memory at line " + cs.PrgmPosition.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return true;
				}
			}

			// The error text is shown and true is returned before PrgmPosition moves, so the run
			// stops on the failing line.
			if (p.AlternateText.StartsWith("Error"))
			{
				// Don't try to do anything else if p is an error
				SetDisplayText(p.AlternateText);
				return true;
			}
			else if (p.Delay > 0)
			{
				if (String.IsNullOrEmpty(p.AlternateText))
				{
					SetDisplayText(p.DisplayText);
					Application.DoEvents();
					System.Threading.Thread.Sleep(p.Delay);
				}
				else
				{
					SetDisplayText(p.AlternateText);
					Application.DoEvents();
					System.Threading.Thread.Sleep(p.Delay);
					SetDisplayText(p.DisplayText);
				}
			}

			// A full run displays no intermediate results; RunProgram's closing refresh shows the
			// final state.
			if (c.SingleStep)
			{
				// Only update the display if doing single step
				SetDisplayText(p.DisplayText);
			}

			// Stepping is skipped once PrgmPosition equals PrgmMemory.Count, so the position never
			// passes the end and RunProgram's loop then finishes.
			if ((cs.PrgmPosition != cs.PrgmMemory.Count) && (!skipAdvance))
			{
				cs.PrgmPosition++;
			}

			return false;
		}

		delegate void SetDisplayCallback(string msg);

		/// <summary>
		/// Callable from any thread: off the UI thread it calls itself again through Invoke, which
		/// waits until the text is set. Text is left-aligned in Float mode and when characters 3
		/// and 4 are "- ", as in "012- 43 33"; otherwise it is right-aligned. The length check
		/// keeps short messages from throwing in Substring.
		/// </summary>
		public void SetDisplayText(string msg)
		{
			// Only send control update events from a valid thread
			if (this.tbDisplay.InvokeRequired)
			{
				SetDisplayCallback d = new SetDisplayCallback(SetDisplayText);
				this.Invoke(d, new object[] { msg });
			}
			else
			{
				if ((cs.OpMode == CalcState.CalcOpMode.Float) || (msg.Length >= 5 && msg.Substring(3, 2) == "- "))
				{
					tbDisplay.TextAlign = HorizontalAlignment.Left;
				}
				else
				{
					tbDisplay.TextAlign = HorizontalAlignment.Right;
				}

				this.tbDisplay.Text = msg;
			}
		}

		/// <summary>
		/// Writes CalcState.xml in the per-user application data folder, the first place LoadState
		/// looks.
		/// </summary>
		private void SaveState()
		{
			// Locate the C:\Documents and Settings\$user\Application Data\WRPN\CalcState.xml file
			string userFile = System.IO.Path.Combine(Application.UserAppDataPath, "CalcState.xml");
			SaveState(userFile);
		}

		/// <summary>
		/// Writes cs.Serialize() to FileName, creating or overwriting it. A failure is shown in a
		/// message box rather than thrown, so callers such as fmMain_FormClosing carry on, and the
		/// finally block closes the writer even when Serialize throws.
		/// </summary>
		private void SaveState(string FileName)
		{
			// Save the current config to the specified file
			System.IO.StreamWriter writer = null;

			try
			{
				// Write the state file
				writer = new System.IO.StreamWriter(FileName);
				writer.Write(cs.Serialize());
			}
			catch (Exception ex)
			{
				MessageBox.Show("Yikes!, Couldn't save the configuration file\r" + ex.Message, "Error Saving Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}
		}

		/// <summary>
		/// Prefers the per-user CalcState.xml, then the copy beside the executable. If neither
		/// exists, cs keeps the values it was constructed with and no message is shown.
		/// </summary>
		private void LoadState()
		{
			// Try to find a CalcState.xml file 
			// First, check to see if the file is in [Documents and Settings]\[User Name]\Application Data\WRPN\
			string userFile = System.IO.Path.Combine(Application.UserAppDataPath, "CalcState.xml");

			if (System.IO.File.Exists(userFile) == false)
			{
				// Check to see if the file is in the Application Path
				userFile = System.IO.Path.Combine(Application.StartupPath, "CalcState.xml");
				if (System.IO.File.Exists(userFile) == false)
				{
					// If not, it's ok to go with the default state
					return;
				}
			}

			LoadState(userFile);
		}

		/// <summary>
		/// Feeds the whole file to cs.Deserialize. Any failure, including a missing file, is shown
		/// in a message box and otherwise ignored, and cs stays as it was when the exception
		/// occurred.
		/// </summary>
		private void LoadState(string FileName)
		{
			// Load state parameters from the specified file
			System.IO.StreamReader reader = null;

			try
			{
				// Read the state file
				reader = new System.IO.StreamReader(FileName);
				cs.Deserialize(reader.ReadToEnd());
			}
			catch (Exception ex)
			{
				MessageBox.Show("Yikes!, Couldn't open the configuration file\r" + ex.Message, "Error Opening Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
		}

		// Menu Command Handlers //
		private void tsmiFileOpen_Click(object sender, System.EventArgs e)
		{
			// Open a prior config file
			ofdMain.FileName = "CalcState.xml";
			ofdMain.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
			ofdMain.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

			if (ofdMain.ShowDialog() == DialogResult.OK)
			{
				// After the load, the menus and display are rebuilt from the new state instead of
				// relying on the refresh packet to request a menu update.
				this.LoadState(ofdMain.FileName);
				this.UpdateMenu();
				this.ProcessPacket(c.ProcessKey(-1));
			}
		}

		private void tsmiFileSave_Click(object sender, System.EventArgs e)
		{
			// Save the current state
			this.SaveState();
		}

		private void tsmiFileSaveAs_Click(object sender, System.EventArgs e)
		{
			// Save the state to a different file
			sfdMain.AddExtension = true;
			// With AddExtension set, a name typed without an extension gets ".xml" appended.
			sfdMain.DefaultExt = "xml";
			sfdMain.FileName = "CalcState.xml";
			sfdMain.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
			sfdMain.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

			if (sfdMain.ShowDialog() == DialogResult.OK)
			{
				this.SaveState(sfdMain.FileName);
			}
		}

		/// <summary>
		/// Lists PrgmMemory with a three-digit, 1-based number and "- " before each line, so the
		/// first prints as "001- " followed by its text. Lines are separated by "\r", which
		/// StringReader.ReadLine treats as a line end. The PrintPage handler is removed before it
		/// is added so repeated prints do not attach it twice, and the reader is closed in finally
		/// once Print returns.
		/// </summary>
		private void tsmiFilePrint_Click(object sender, System.EventArgs e)
		{
			// Print the current program memory
			this.pdlProgram.Document = pdProgram;
			if (cs.PrgmMemory.Count == 0)
			{
				MessageBox.Show("There are no Program lines to print", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// Build the print buffer
			int n = 1;
			foreach (string s in cs.PrgmMemory)
			{
				sb.Append(n.ToString("000- "));
				sb.Append(s);
				sb.Append("\r");
				n++;
			}

			// Print
			try
			{
				if (this.pdlProgram.ShowDialog() == DialogResult.OK)
				{
					// Open the stream to read
					streamToPrint = new System.IO.StringReader(sb.ToString());

					printFont = new Font("Courier New", 10, FontStyle.Bold);

					// Set the print event
					this.pdProgram.PrintPage -= new PrintPageEventHandler(pd_PrintPage);
					this.pdProgram.PrintPage += new PrintPageEventHandler(pd_PrintPage);
					this.pdProgram.Print();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Could not print the Program\r" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Close the stream to print !
				if (streamToPrint != null)
				{
					streamToPrint.Close();
				}
			}
		}

		/// <summary>
		/// Called once per page. It draws up to MarginBounds.Height divided by the font's line
		/// height lines from streamToPrint, each one line height below the last, starting at the
		/// top margin; a 900-unit area with a 15-unit line gives 60 lines. HasMorePages follows
		/// whether the last read returned a line, and the reader's position carries over to the
		/// next page.
		/// </summary>
		private void pd_PrintPage(object sender, PrintPageEventArgs ev)
		{
			float linesPerPage;
			float yPos;
			int count = 0;
			float leftMargin = ev.MarginBounds.Left;
			float topMargin = ev.MarginBounds.Top;
			string line = null;

			// Calculate the number of lines per page

			// Use default print options
			StringFormat mystrFormat = new StringFormat();

			linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);

			for (; count < linesPerPage; count++)
			{
				line = streamToPrint.ReadLine();
				if (line == null)
				{
					break;
				}
				else
				{
					yPos = topMargin + count * printFont.GetHeight(ev.Graphics);
					ev.Graphics.DrawString(line, printFont, System.Drawing.Brushes.Black, leftMargin, yPos, mystrFormat);
				}
			}

			// Dispose of the string format
			mystrFormat.Dispose();


			// If more lines exist, print another page
			if (line != null)
			{
				ev.HasMorePages = true;
			}
			else
			{
				ev.HasMorePages = false;
			}

		}

		private void tsmiFileSetup_Click(object sender, System.EventArgs e)
		{
			// Page Setup
			this.psdProgram.Document = pdProgram;
			this.psdProgram.ShowDialog();
		}

		private void tsmiFileExit_Click(object sender, System.EventArgs e)
		{
			// Close the program
			this.Close();
		}

		private void tsmiEditCopy_Click(object sender, System.EventArgs e)
		{
			// Copy the display onto the clipboard
			Clipboard.Clear();
			// Copies the display text without surrounding whitespace, after Clear empties the
			// clipboard.
			Clipboard.SetText(tbDisplay.Text.Trim());
		}

		/// <summary>
		/// Keeps only the last 35 characters, so a 40-character clipboard text is cut to characters
		/// 5 through 39. ImportRawDisplay then loads it into the calculator, and any exception it
		/// throws is shown rather than passed on.
		/// </summary>
		private void tsmiEditPaste_Click(object sender, System.EventArgs e)
		{
			// Paste data from the clipboard

			if (Clipboard.ContainsText())
			{
				// Get the data
				string cbText = Clipboard.GetText();

				// Ignore extra characters
				if (cbText.Length > 35)
				{
					cbText = cbText.Substring(cbText.Length - 35);
				}

				// Convert to the right type of display register
				try
				{
					this.c.ImportRawDisplay(cbText);
					ProcessPacket(c.ProcessKey(-1));
				}
				catch (Exception ex)
				{
					MessageBox.Show("Error Converting Pasted Data\r" + ex.Message, "Paste Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Each base handler sets OpMode, checks only its own item and requests a refresh packet so
		/// the display is redrawn in the new base. SI is unchecked, and FloatPrecision is left as
		/// it was.
		/// </summary>
		private void tsmiModeFloat_Click(object sender, System.EventArgs e)
		{
			cs.OpMode = CalcState.CalcOpMode.Float;
			this.tsmiModeFloat.Checked = true;
			this.tsmiModeHex.Checked = false;
			this.tsmiModeDec.Checked = false;
			this.tsmiModeOct.Checked = false;
			this.tsmiModeBin.Checked = false;
			this.tsmiModeSI.Checked = false;
			ProcessPacket(c.ProcessKey(-1));
		}

		private void tsmiModeHex_Click(object sender, System.EventArgs e)
		{
			cs.OpMode = CalcState.CalcOpMode.Hex;
			this.tsmiModeFloat.Checked = false;
			this.tsmiModeHex.Checked = true;
			this.tsmiModeDec.Checked = false;
			this.tsmiModeOct.Checked = false;
			this.tsmiModeBin.Checked = false;
			this.tsmiModeSI.Checked = false;
			ProcessPacket(c.ProcessKey(-1));
		}

		private void tsmiModeDec_Click(object sender, System.EventArgs e)
		{
			cs.OpMode = CalcState.CalcOpMode.Dec;
			this.tsmiModeFloat.Checked = false;
			this.tsmiModeHex.Checked = false;
			this.tsmiModeDec.Checked = true;
			this.tsmiModeOct.Checked = false;
			this.tsmiModeBin.Checked = false;
			this.tsmiModeSI.Checked = false;
			ProcessPacket(c.ProcessKey(-1));
		}

		private void tsmiModeOct_Click(object sender, System.EventArgs e)
		{
			cs.OpMode = CalcState.CalcOpMode.Oct;
			this.tsmiModeFloat.Checked = false;
			this.tsmiModeHex.Checked = false;
			this.tsmiModeDec.Checked = false;
			this.tsmiModeOct.Checked = true;
			this.tsmiModeBin.Checked = false;
			this.tsmiModeSI.Checked = false;
			ProcessPacket(c.ProcessKey(-1));
		}

		private void tsmiModeBin_Click(object sender, System.EventArgs e)
		{
			cs.OpMode = CalcState.CalcOpMode.Bin;
			this.tsmiModeFloat.Checked = false;
			this.tsmiModeHex.Checked = false;
			this.tsmiModeDec.Checked = false;
			this.tsmiModeOct.Checked = false;
			this.tsmiModeBin.Checked = true;
			this.tsmiModeSI.Checked = false;
			ProcessPacket(c.ProcessKey(-1));
		}

		/// <summary>
		/// Toggles scientific notation, which this form holds as FloatPrecision 72; UpdateMenu
		/// checks SI on the same value. Turning it off restores the combo box's selected precision,
		/// or 3 when nothing is selected. Either way the mode becomes Float.
		/// </summary>
		private void tsmiModeSI_Click(object sender, System.EventArgs e)
		{
			cs.OpMode = CalcState.CalcOpMode.Float;
			this.tsmiModeFloat.Checked = true;
			this.tsmiModeHex.Checked = false;
			this.tsmiModeDec.Checked = false;
			this.tsmiModeOct.Checked = false;
			this.tsmiModeBin.Checked = false;

			if (cs.FloatPrecision == 72)
			{
				cs.FloatPrecision = 3;
				if (this.tscbModePrecision.SelectedItem != null)
				{
					cs.FloatPrecision = int.Parse(this.tscbModePrecision.SelectedItem.ToString());
				}
				this.tsmiModeSI.Checked = false;
			}
			else
			{
				cs.FloatPrecision = 72;
				this.tsmiModeSI.Checked = true;
			}

			ProcessPacket(c.ProcessKey(-1));
		}

		/// <summary>
		/// Picking a precision (0 to 9 from the list) switches to Float with that many digits and
		/// closes the Mode menu. Because it replaces 72, scientific notation is turned off.
		/// </summary>
		private void tscbModePrecision_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			cs.FloatPrecision = int.Parse(this.tscbModePrecision.SelectedItem.ToString());
			this.tsmiModeFloat.Checked = true;
			this.tsmiModeHex.Checked = false;
			this.tsmiModeDec.Checked = false;
			this.tsmiModeOct.Checked = false;
			this.tsmiModeBin.Checked = false;
			this.tsmiModeSI.Checked = false;
			this.tsmiMode.HideDropDown();
			ProcessPacket(c.ProcessKey(-1));
		}

		/// <summary>
		/// Resets by loading the CalcState.xml beside the executable, not the per-user file. If
		/// that file is missing, LoadState shows the error before anything is read and cs is
		/// unchanged.
		/// </summary>
		private void tsmiOptionsClear_Click(object sender, System.EventArgs e)
		{
			// Clear the CalcState object corresponding to the calculator defaults
			var userFile = System.IO.Path.Combine(Application.StartupPath, "CalcState.xml");
			LoadState(userFile);
			UpdateMenu();
			ProcessPacket(c.ProcessKey(-1));
		}

		/// <summary>
		/// CheckOnClick is set on this item in InitializeComponent, so the check is then reassigned
		/// from cs to keep the two in step.
		/// </summary>
		private void tsmiOptionsSave_Click(object sender, System.EventArgs e)
		{
			// Toggles the save state on exit flag
			cs.SaveOnExit = !cs.SaveOnExit;
			tsmiOptionsSave.Checked = cs.SaveOnExit;
		}

		/// <summary>
		/// The word size and arithmetic mode handlers share one pattern: store into cs, check one
		/// item in the group, then refresh so the display reflects the new width or sign handling.
		/// </summary>
		private void tsmiOptions8bit_Click(object sender, System.EventArgs e)
		{
			cs.WordSize = 8;
			tsmiOptions8bit.Checked = true;
			tsmiOptions16bit.Checked = false;
			tsmiOptions32bit.Checked = false;
			tsmiOptions64bit.Checked = false;
			ProcessPacket(c.ProcessKey(-1));
		}

		private void tsmiOptions16bit_Click(object sender, System.EventArgs e)
		{
			cs.WordSize = 16;
			tsmiOptions8bit.Checked = false;
			tsmiOptions16bit.Checked = true;
			tsmiOptions32bit.Checked = false;
			tsmiOptions64bit.Checked = false;
			ProcessPacket(c.ProcessKey(-1));
		}

		private void tsmiOptions32bit_Click(object sender, System.EventArgs e)
		{
			cs.WordSize = 32;
			tsmiOptions8bit.Checked = false;
			tsmiOptions16bit.Checked = false;
			tsmiOptions32bit.Checked = true;
			tsmiOptions64bit.Checked = false;
			ProcessPacket(c.ProcessKey(-1));
		}

		private void tsmiOptions64bit_Click(object sender, System.EventArgs e)
		{
			cs.WordSize = 64;
			tsmiOptions8bit.Checked = false;
			tsmiOptions16bit.Checked = false;
			tsmiOptions32bit.Checked = false;
			tsmiOptions64bit.Checked = true;
			ProcessPacket(c.ProcessKey(-1));
		}

		private void tsmiOptions1sComp_Click(object sender, System.EventArgs e)
		{
			cs.ArithMode = BigInt.ArithMode.OnesComp;
			tsmiOptions1sComp.Checked = true;
			tsmiOptions2sComp.Checked = false;
			tsmiOptionsUnsigned.Checked = false;
			ProcessPacket(this.c.ProcessKey(-1));
		}

		private void tsmiOptions2sComp_Click(object sender, System.EventArgs e)
		{
			this.cs.ArithMode = BigInt.ArithMode.TwosComp;
			this.tsmiOptions1sComp.Checked = false;
			this.tsmiOptions2sComp.Checked = true;
			this.tsmiOptionsUnsigned.Checked = false;
			ProcessPacket(c.ProcessKey(-1));
		}

		private void tsmiOptionsUnsigned_Click(object sender, System.EventArgs e)
		{
			this.cs.ArithMode = BigInt.ArithMode.Unsigned;
			this.tsmiOptions1sComp.Checked = false;
			this.tsmiOptions2sComp.Checked = false;
			this.tsmiOptionsUnsigned.Checked = true;
			ProcessPacket(this.c.ProcessKey(-1));
		}

		/// <summary>
		/// The user flags change only cs and the menu check. Unlike the leading-zero, carry and
		/// overflow handlers below, they request no refresh packet.
		/// </summary>
		private void tsmiFlagsUser0_Click(object sender, System.EventArgs e)
		{
			// User flag 0
			cs.Flags[(int)CalcState.CalcFlag.User0] = !cs.Flags[(int)CalcState.CalcFlag.User0];
			this.tsmiFlagsUser0.Checked = cs.Flags[(int)CalcState.CalcFlag.User0];
		}

		private void tsmiFlagsUser1_Click(object sender, System.EventArgs e)
		{
			// User flag 1
			cs.Flags[(int)CalcState.CalcFlag.User1] = !cs.Flags[(int)CalcState.CalcFlag.User1];
			this.tsmiFlagsUser1.Checked = cs.Flags[(int)CalcState.CalcFlag.User1];
		}

		private void tsmiFlagsUser2_Click(object sender, System.EventArgs e)
		{
			// User flag 2
			cs.Flags[(int)CalcState.CalcFlag.User2] = !cs.Flags[(int)CalcState.CalcFlag.User2];
			this.tsmiFlagsUser2.Checked = cs.Flags[(int)CalcState.CalcFlag.User2];
		}

		private void tsmiFlagsZeros_Click(object sender, System.EventArgs e)
		{
			// Leading zeros flag
			cs.Flags[(int)CalcState.CalcFlag.LeadingZero] = !cs.Flags[(int)CalcState.CalcFlag.LeadingZero];
			this.tsmiFlagsZeros.Checked = cs.Flags[(int)CalcState.CalcFlag.LeadingZero];
			ProcessPacket(c.ProcessKey(-1));
		}

		private void tsmiFlagsCarry_Click(object sender, System.EventArgs e)
		{
			// Carry flag
			cs.Flags[(int)CalcState.CalcFlag.Carry] = !cs.Flags[(int)CalcState.CalcFlag.Carry];
			this.tsmiFlagsCarry.Checked = cs.Flags[(int)CalcState.CalcFlag.Carry];
			ProcessPacket(c.ProcessKey(-1));
		}

		private void tsmiFlagsOverflow_Click(object sender, System.EventArgs e)
		{
			// Overflow flag
			cs.Flags[(int)CalcState.CalcFlag.Overflow] = !cs.Flags[(int)CalcState.CalcFlag.Overflow];
			this.tsmiFlagsOverflow.Checked = cs.Flags[(int)CalcState.CalcFlag.Overflow];
			ProcessPacket(c.ProcessKey(-1));
		}

		private void tsmiHelpContents_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, "wrpn.chm");
		}

		private void tsmiHelpIndex_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelpIndex(this, "wrpn.chm");
		}

		private void tsmiHelpBackPanel_Click(object sender, System.EventArgs e)
		{
			fmBackPanel fm = new fmBackPanel();
			fm.ShowDialog();
		}


		private void tsmiHelpAbout_Click(object sender, System.EventArgs e)
		{
			// Show about dialog
			fmAbout fm = new fmAbout();
			fm.ShowDialog();
		}

		private async void tsmiHelpUpdate_Click(object sender, System.EventArgs e)
		{
			//Check for updates
			System.Version yourVersion = Assembly.GetExecutingAssembly().GetName().Version;
			System.Version latestVersion = null;

			try
			{
				System.Net.Http.HttpClient hc = new System.Net.Http.HttpClient();
				Uri UpdateURL = new Uri(Properties.Settings.Default.UpdateVersion);

				latestVersion = new System.Version(await hc.GetStringAsync(UpdateURL).ConfigureAwait(false));

				hc.Dispose();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Could not check for updates: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Equal versions also take the else branch and report that the latest version is
			// installed.
			if (yourVersion < latestVersion)
			{
				if (MessageBox.Show(string.Format("Your version is {0} and the latest version is {1}\nWould you like to update now?", yourVersion.ToString(), latestVersion.ToString()), "Update Available", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Get the update
					System.Net.Http.HttpClient hc = new System.Net.Http.HttpClient();
					try
					{
						// Setup file to download  
						string setupFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetFileName(Properties.Settings.Default.SetupURL));

						// Show hourglass on cursor during update
						Cursor.Current = Cursors.WaitCursor;

						using (System.Net.Http.HttpResponseMessage response = await hc.GetAsync(Properties.Settings.Default.SetupURL))
						using (System.IO.FileStream fs = new System.IO.FileStream(setupFile, System.IO.FileMode.Create))
						{
							await response.Content.CopyToAsync(fs);
						}

						// Reset cursor back to default
						Cursor.Current = Cursors.Default;

						// Starting the downloaded path hands it to the shell, which opens it
						// according to its file type.
						System.Diagnostics.Process.Start(setupFile);
					}
					catch (Exception ex)
					{
						MessageBox.Show("Could not update: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					finally
					{
						// Reset cursor back to default
						Cursor.Current = Cursors.Default;
						hc.Dispose();
					}
				}
			}
			else
			{
				MessageBox.Show("You have the latest version", "No Updates Available", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Rebuilds every menu check from cs, clearing each group before checking the item for the
		/// current value. A WordSize other than 8, 16, 32 or 64, or an unlisted mode, leaves its
		/// group unchecked. The precision text is left alone while FloatPrecision is 72, so the
		/// combo box keeps the last numeric precision.
		/// </summary>
		private void UpdateMenu()
		{
			this.tsmiModeFloat.Checked = false;
			this.tsmiModeHex.Checked = false;
			this.tsmiModeDec.Checked = false;
			this.tsmiModeOct.Checked = false;
			this.tsmiModeBin.Checked = false;
			this.tsmiModeSI.Checked = false;

			switch (cs.OpMode)
			{
				case CalcState.CalcOpMode.Float:
					this.tsmiModeFloat.Checked = true;
					if (cs.FloatPrecision == 72)
					{
						tsmiModeSI.Checked = true;
					}
					else
					{
						tsmiModeSI.Checked = false;
					}
					break;
				case CalcState.CalcOpMode.Hex:
					this.tsmiModeHex.Checked = true;
					break;
				case CalcState.CalcOpMode.Dec:
					this.tsmiModeDec.Checked = true;
					break;
				case CalcState.CalcOpMode.Oct:
					this.tsmiModeOct.Checked = true;
					break;
				case CalcState.CalcOpMode.Bin:
					this.tsmiModeBin.Checked = true;
					break;
			}

			if (cs.FloatPrecision != 72)
			{
				this.tscbModePrecision.Text = cs.FloatPrecision.ToString();
			}

			tsmiOptionsSave.Checked = cs.SaveOnExit;

			tsmiOptions8bit.Checked = false;
			tsmiOptions16bit.Checked = false;
			tsmiOptions32bit.Checked = false;
			tsmiOptions64bit.Checked = false;

			switch (cs.WordSize)
			{
				case 8:
					tsmiOptions8bit.Checked = true;
					break;
				case 16:
					tsmiOptions16bit.Checked = true;
					break;
				case 32:
					tsmiOptions32bit.Checked = true;
					break;
				case 64:
					tsmiOptions64bit.Checked = true;
					break;
			}

			this.tsmiOptions1sComp.Checked = false;
			this.tsmiOptions2sComp.Checked = false;
			this.tsmiOptionsUnsigned.Checked = false;

			switch (cs.ArithMode)
			{
				case BigInt.ArithMode.OnesComp:
					this.tsmiOptions1sComp.Checked = true;
					break;
				case BigInt.ArithMode.TwosComp:
					this.tsmiOptions2sComp.Checked = true;
					break;
				case BigInt.ArithMode.Unsigned:
					this.tsmiOptionsUnsigned.Checked = true;
					break;
			}

			tsmiFlagsUser0.Checked = cs.Flags[(int)CalcState.CalcFlag.User0];
			tsmiFlagsUser1.Checked = cs.Flags[(int)CalcState.CalcFlag.User1];
			tsmiFlagsUser2.Checked = cs.Flags[(int)CalcState.CalcFlag.User2];
			tsmiFlagsZeros.Checked = cs.Flags[(int)CalcState.CalcFlag.LeadingZero];
			tsmiFlagsCarry.Checked = cs.Flags[(int)CalcState.CalcFlag.Carry];
			tsmiFlagsOverflow.Checked = cs.Flags[(int)CalcState.CalcFlag.Overflow];
		}

		/// <summary>
		/// For a resize started from the window frame or system menu, this turns off the "show
		/// window contents while dragging" setting for the sizing loop inside base.WndProc, then
		/// restores it if it had been on. The low four bits of wParam are masked off because
		/// Windows uses them internally, so 0xF008 from a corner drag still matches SC_SIZE. Other
		/// messages go straight to the base.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// Turn off full window dragging while sizing to remove screen shearing; the setting
			// lives in Windows' user32, which other systems lack
			if (m.Msg == WM_SYSCOMMAND && Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				if ((m.WParam.ToInt32() & 0xFFF0) == SC_SIZE)
				{
					int oldValue = 0;
					// Get dragfullwindow setting
					GetSystemParametersInfo(SPI_GETDRAGFULLWINDOWS, 0, out oldValue, 0);

					// If it was originally on, turn it off
					if (oldValue != 0)
					{
						// The change applies to every window in the session until the restore
						// below runs.
						SetSystemParametersInfo(SPI_SETDRAGFULLWINDOWS, 0, 0, 0);
					}

					// call base.WndProc to do the resize
					base.WndProc(ref m);

					// Restore dragfullwindow setting
					if (oldValue != 0)
					{
						SetSystemParametersInfo(SPI_SETDRAGFULLWINDOWS, 1, 0, 0);
					}
				}
				else
				{
					// call the base wndproc
					base.WndProc(ref m);
				}
			}
			else
			{
				// call the base wndproc
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// WS_EX_COMPOSITED makes Windows paint the form and all its children bottom-to-top into
		/// one off-screen buffer. This keeps the overlapping image buttons from flickering while
		/// they redraw.
		/// </summary>
		protected override CreateParams CreateParams
		{
			// Activates double buffering at Paint
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle = cp.ExStyle | 0x02000000;	// Turn on WS_EX_COMPOSITED
				return cp;
			}
		}

		/// <summary>
		/// Disposes the designer-created components when called from Dispose, then lets the base
		/// form free its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout in the 512 by 320 grid that fmMain_SizeChanged scales from. Each
		/// GButton stores its design position in X and Y next to its Location, and its KeyCode is
		/// the number Button_Click passes to the calculator. Each lamp label's Tag repeats its
		/// design x for the same scaling.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmMain));
			this.pnCalcFace = new System.Windows.Forms.Panel();
			this.lbPrgm = new System.Windows.Forms.Label();
			this.lbCarry = new System.Windows.Forms.Label();
			this.lbOverflow = new System.Windows.Forms.Label();
			this.lbGkey = new System.Windows.Forms.Label();
			this.lbFkey = new System.Windows.Forms.Label();
			this.tsmiOptionsUnsigned = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFlags = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFlagsUser0 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFlagsUser1 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFlagsUser2 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFlagsZeros = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFlagsCarry = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFlagsOverflow = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiOptions2sComp = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiOptions1sComp = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiOptions8bit = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiOptions16bit = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiOptions32bit = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiOptions64bit = new System.Windows.Forms.ToolStripMenuItem();
			this.sfdMain = new System.Windows.Forms.SaveFileDialog();
			this.ofdMain = new System.Windows.Forms.OpenFileDialog();
			this.pdProgram = new System.Drawing.Printing.PrintDocument();
			this.psdProgram = new System.Windows.Forms.PageSetupDialog();
			this.tsmiHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiHelpContents = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiHelpIndex = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiHelpBackPanel = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiHelpUpdate = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiOptionsSave = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiOptionsClear = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFileOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.msMain = new System.Windows.Forms.MenuStrip();
			this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiFileSave = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiFilePrint = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFileSetup = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiFileExit = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiEditCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiEditPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiMode = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiModeFloat = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiModeHex = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiModeDec = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiModeOct = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiModeBin = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiModeSI = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiModePrecision = new System.Windows.Forms.ToolStripMenuItem();
			this.tscbModePrecision = new System.Windows.Forms.ToolStripComboBox();
			this.tsmiOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.pdlProgram = new System.Windows.Forms.PrintDialog();
			this.tbDisplay = new WRPN.DynamicText();
			this.BnPls = new WRPN.GButton();
			this.BnCHS = new WRPN.GButton();
			this.BnDp = new WRPN.GButton();
			this.Bn0 = new WRPN.GButton();
			this.BnRCL = new WRPN.GButton();
			this.BnSTO = new WRPN.GButton();
			this.BnGKey = new WRPN.GButton();
			this.BnFKey = new WRPN.GButton();
			this.BnON = new WRPN.GButton();
			this.BnMin = new WRPN.GButton();
			this.Bn3 = new WRPN.GButton();
			this.Bn2 = new WRPN.GButton();
			this.Bn1 = new WRPN.GButton();
			this.BnEnt = new WRPN.GButton();
			this.BnBSP = new WRPN.GButton();
			this.BnXY = new WRPN.GButton();
			this.BnRol = new WRPN.GButton();
			this.BnSST = new WRPN.GButton();
			this.BnRS = new WRPN.GButton();
			this.BnMul = new WRPN.GButton();
			this.Bn6 = new WRPN.GButton();
			this.Bn5 = new WRPN.GButton();
			this.Bn4 = new WRPN.GButton();
			this.BnBIN = new WRPN.GButton();
			this.BnOCT = new WRPN.GButton();
			this.BnDEC = new WRPN.GButton();
			this.BnHEX = new WRPN.GButton();
			this.BnGTO = new WRPN.GButton();
			this.BnGSB = new WRPN.GButton();
			this.BnDiv = new WRPN.GButton();
			this.Bn9 = new WRPN.GButton();
			this.Bn8 = new WRPN.GButton();
			this.Bn7 = new WRPN.GButton();
			this.BnF = new WRPN.GButton();
			this.BnE = new WRPN.GButton();
			this.BnD = new WRPN.GButton();
			this.BnC = new WRPN.GButton();
			this.BnB = new WRPN.GButton();
			this.BnA = new WRPN.GButton();
			this.pnCalcFace.SuspendLayout();
			this.msMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnCalcFace
			// 
			this.pnCalcFace.BackgroundImage = global::WRPN.Properties.Resources.Background;
			this.pnCalcFace.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pnCalcFace.Controls.Add(this.lbPrgm);
			this.pnCalcFace.Controls.Add(this.lbCarry);
			this.pnCalcFace.Controls.Add(this.lbOverflow);
			this.pnCalcFace.Controls.Add(this.lbGkey);
			this.pnCalcFace.Controls.Add(this.lbFkey);
			this.pnCalcFace.Controls.Add(this.tbDisplay);
			this.pnCalcFace.Controls.Add(this.BnPls);
			this.pnCalcFace.Controls.Add(this.BnCHS);
			this.pnCalcFace.Controls.Add(this.BnDp);
			this.pnCalcFace.Controls.Add(this.Bn0);
			this.pnCalcFace.Controls.Add(this.BnRCL);
			this.pnCalcFace.Controls.Add(this.BnSTO);
			this.pnCalcFace.Controls.Add(this.BnGKey);
			this.pnCalcFace.Controls.Add(this.BnFKey);
			this.pnCalcFace.Controls.Add(this.BnON);
			this.pnCalcFace.Controls.Add(this.BnMin);
			this.pnCalcFace.Controls.Add(this.Bn3);
			this.pnCalcFace.Controls.Add(this.Bn2);
			this.pnCalcFace.Controls.Add(this.Bn1);
			this.pnCalcFace.Controls.Add(this.BnEnt);
			this.pnCalcFace.Controls.Add(this.BnBSP);
			this.pnCalcFace.Controls.Add(this.BnXY);
			this.pnCalcFace.Controls.Add(this.BnRol);
			this.pnCalcFace.Controls.Add(this.BnSST);
			this.pnCalcFace.Controls.Add(this.BnRS);
			this.pnCalcFace.Controls.Add(this.BnMul);
			this.pnCalcFace.Controls.Add(this.Bn6);
			this.pnCalcFace.Controls.Add(this.Bn5);
			this.pnCalcFace.Controls.Add(this.Bn4);
			this.pnCalcFace.Controls.Add(this.BnBIN);
			this.pnCalcFace.Controls.Add(this.BnOCT);
			this.pnCalcFace.Controls.Add(this.BnDEC);
			this.pnCalcFace.Controls.Add(this.BnHEX);
			this.pnCalcFace.Controls.Add(this.BnGTO);
			this.pnCalcFace.Controls.Add(this.BnGSB);
			this.pnCalcFace.Controls.Add(this.BnDiv);
			this.pnCalcFace.Controls.Add(this.Bn9);
			this.pnCalcFace.Controls.Add(this.Bn8);
			this.pnCalcFace.Controls.Add(this.Bn7);
			this.pnCalcFace.Controls.Add(this.BnF);
			this.pnCalcFace.Controls.Add(this.BnE);
			this.pnCalcFace.Controls.Add(this.BnD);
			this.pnCalcFace.Controls.Add(this.BnC);
			this.pnCalcFace.Controls.Add(this.BnB);
			this.pnCalcFace.Controls.Add(this.BnA);
			this.pnCalcFace.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnCalcFace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pnCalcFace.Location = new System.Drawing.Point(0, 24);
			this.pnCalcFace.Margin = new System.Windows.Forms.Padding(0);
			this.pnCalcFace.Name = "pnCalcFace";
			this.pnCalcFace.Size = new System.Drawing.Size(512, 320);
			this.pnCalcFace.TabIndex = 3;
			// 
			// lbPrgm
			// 
			this.lbPrgm.AutoSize = true;
			this.lbPrgm.BackColor = System.Drawing.Color.White;
			this.lbPrgm.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.lbPrgm.Location = new System.Drawing.Point(320, 55);
			this.lbPrgm.Name = "lbPrgm";
			this.lbPrgm.Size = new System.Drawing.Size(34, 12);
			this.lbPrgm.TabIndex = 44;
			this.lbPrgm.Tag = "320";
			this.lbPrgm.Text = "PRGM";
			this.lbPrgm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbCarry
			// 
			this.lbCarry.AutoSize = true;
			this.lbCarry.BackColor = System.Drawing.Color.White;
			this.lbCarry.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.lbCarry.Location = new System.Drawing.Point(265, 55);
			this.lbCarry.Name = "lbCarry";
			this.lbCarry.Size = new System.Drawing.Size(12, 12);
			this.lbCarry.TabIndex = 42;
			this.lbCarry.Tag = "265";
			this.lbCarry.Text = "C";
			// 
			// lbOverflow
			// 
			this.lbOverflow.AutoSize = true;
			this.lbOverflow.BackColor = System.Drawing.Color.White;
			this.lbOverflow.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.lbOverflow.Location = new System.Drawing.Point(210, 55);
			this.lbOverflow.Name = "lbOverflow";
			this.lbOverflow.Size = new System.Drawing.Size(12, 12);
			this.lbOverflow.TabIndex = 43;
			this.lbOverflow.Tag = "210";
			this.lbOverflow.Text = "G";
			// 
			// lbGkey
			// 
			this.lbGkey.AutoSize = true;
			this.lbGkey.BackColor = System.Drawing.Color.White;
			this.lbGkey.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.lbGkey.Location = new System.Drawing.Point(155, 54);
			this.lbGkey.Name = "lbGkey";
			this.lbGkey.Size = new System.Drawing.Size(10, 12);
			this.lbGkey.TabIndex = 41;
			this.lbGkey.Tag = "155";
			this.lbGkey.Text = "g";
			// 
			// lbFkey
			// 
			this.lbFkey.AutoSize = true;
			this.lbFkey.BackColor = System.Drawing.Color.White;
			this.lbFkey.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.lbFkey.Location = new System.Drawing.Point(100, 55);
			this.lbFkey.Name = "lbFkey";
			this.lbFkey.Size = new System.Drawing.Size(8, 12);
			this.lbFkey.TabIndex = 40;
			this.lbFkey.Tag = "100";
			this.lbFkey.Text = "f";
			this.lbFkey.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tsmiOptionsUnsigned
			// 
			this.tsmiOptionsUnsigned.Name = "tsmiOptionsUnsigned";
			this.tsmiOptionsUnsigned.Size = new System.Drawing.Size(176, 22);
			this.tsmiOptionsUnsigned.Text = "Unsigned";
			this.tsmiOptionsUnsigned.Click += new System.EventHandler(this.tsmiOptionsUnsigned_Click);
			// 
			// tsmiFlags
			// 
			this.tsmiFlags.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFlagsUser0,
            this.tsmiFlagsUser1,
            this.tsmiFlagsUser2,
            this.tsmiFlagsZeros,
            this.tsmiFlagsCarry,
            this.tsmiFlagsOverflow});
			this.tsmiFlags.Name = "tsmiFlags";
			this.tsmiFlags.Size = new System.Drawing.Size(46, 20);
			this.tsmiFlags.Text = "F&lags";
			// 
			// tsmiFlagsUser0
			// 
			this.tsmiFlagsUser0.Name = "tsmiFlagsUser0";
			this.tsmiFlagsUser0.Size = new System.Drawing.Size(148, 22);
			this.tsmiFlagsUser0.Text = "User Flag 0";
			this.tsmiFlagsUser0.Click += new System.EventHandler(this.tsmiFlagsUser0_Click);
			// 
			// tsmiFlagsUser1
			// 
			this.tsmiFlagsUser1.Name = "tsmiFlagsUser1";
			this.tsmiFlagsUser1.Size = new System.Drawing.Size(148, 22);
			this.tsmiFlagsUser1.Text = "User Flag 1";
			this.tsmiFlagsUser1.Click += new System.EventHandler(this.tsmiFlagsUser1_Click);
			// 
			// tsmiFlagsUser2
			// 
			this.tsmiFlagsUser2.Name = "tsmiFlagsUser2";
			this.tsmiFlagsUser2.Size = new System.Drawing.Size(148, 22);
			this.tsmiFlagsUser2.Text = "User Flag 2";
			this.tsmiFlagsUser2.Click += new System.EventHandler(this.tsmiFlagsUser2_Click);
			// 
			// tsmiFlagsZeros
			// 
			this.tsmiFlagsZeros.Name = "tsmiFlagsZeros";
			this.tsmiFlagsZeros.Size = new System.Drawing.Size(148, 22);
			this.tsmiFlagsZeros.Text = "Leading Zeros";
			this.tsmiFlagsZeros.Click += new System.EventHandler(this.tsmiFlagsZeros_Click);
			// 
			// tsmiFlagsCarry
			// 
			this.tsmiFlagsCarry.Name = "tsmiFlagsCarry";
			this.tsmiFlagsCarry.Size = new System.Drawing.Size(148, 22);
			this.tsmiFlagsCarry.Text = "Carry Bit";
			this.tsmiFlagsCarry.Click += new System.EventHandler(this.tsmiFlagsCarry_Click);
			// 
			// tsmiFlagsOverflow
			// 
			this.tsmiFlagsOverflow.Name = "tsmiFlagsOverflow";
			this.tsmiFlagsOverflow.Size = new System.Drawing.Size(148, 22);
			this.tsmiFlagsOverflow.Text = "Overflow";
			this.tsmiFlagsOverflow.Click += new System.EventHandler(this.tsmiFlagsOverflow_Click);
			// 
			// tsmiOptions2sComp
			// 
			this.tsmiOptions2sComp.Name = "tsmiOptions2sComp";
			this.tsmiOptions2sComp.Size = new System.Drawing.Size(176, 22);
			this.tsmiOptions2sComp.Text = "2\'s Complement";
			this.tsmiOptions2sComp.Click += new System.EventHandler(this.tsmiOptions2sComp_Click);
			// 
			// tsmiOptions1sComp
			// 
			this.tsmiOptions1sComp.Name = "tsmiOptions1sComp";
			this.tsmiOptions1sComp.Size = new System.Drawing.Size(176, 22);
			this.tsmiOptions1sComp.Text = "1\'s Complement";
			this.tsmiOptions1sComp.Click += new System.EventHandler(this.tsmiOptions1sComp_Click);
			// 
			// ToolStripSeparator7
			// 
			this.ToolStripSeparator7.Name = "ToolStripSeparator7";
			this.ToolStripSeparator7.Size = new System.Drawing.Size(173, 6);
			// 
			// tsmiOptions8bit
			// 
			this.tsmiOptions8bit.Name = "tsmiOptions8bit";
			this.tsmiOptions8bit.Size = new System.Drawing.Size(176, 22);
			this.tsmiOptions8bit.Text = "8 Bit Word";
			this.tsmiOptions8bit.Click += new System.EventHandler(this.tsmiOptions8bit_Click);
			// 
			// tsmiOptions16bit
			// 
			this.tsmiOptions16bit.Name = "tsmiOptions16bit";
			this.tsmiOptions16bit.Size = new System.Drawing.Size(176, 22);
			this.tsmiOptions16bit.Text = "16 Bit Word";
			this.tsmiOptions16bit.Click += new System.EventHandler(this.tsmiOptions16bit_Click);
			// 
			// tsmiOptions32bit
			// 
			this.tsmiOptions32bit.Name = "tsmiOptions32bit";
			this.tsmiOptions32bit.Size = new System.Drawing.Size(176, 22);
			this.tsmiOptions32bit.Text = "32 Bit Word";
			this.tsmiOptions32bit.Click += new System.EventHandler(this.tsmiOptions32bit_Click);
			// 
			// tsmiOptions64bit
			// 
			this.tsmiOptions64bit.Name = "tsmiOptions64bit";
			this.tsmiOptions64bit.Size = new System.Drawing.Size(176, 22);
			this.tsmiOptions64bit.Text = "64 Bit Word";
			this.tsmiOptions64bit.Click += new System.EventHandler(this.tsmiOptions64bit_Click);
			// 
			// ofdMain
			// 
			this.ofdMain.FileName = "CalcState.xml";
			// 
			// tsmiHelpAbout
			// 
			this.tsmiHelpAbout.Name = "tsmiHelpAbout";
			this.tsmiHelpAbout.Size = new System.Drawing.Size(171, 22);
			this.tsmiHelpAbout.Text = "About...";
			this.tsmiHelpAbout.Click += new System.EventHandler(this.tsmiHelpAbout_Click);
			// 
			// ToolStripSeparator9
			// 
			this.ToolStripSeparator9.Name = "ToolStripSeparator9";
			this.ToolStripSeparator9.Size = new System.Drawing.Size(168, 6);
			// 
			// tsmiHelp
			// 
			this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHelpContents,
            this.tsmiHelpIndex,
            this.tsmiHelpBackPanel,
            this.ToolStripSeparator9,
            this.tsmiHelpAbout,
            this.tsmiHelpUpdate});
			this.tsmiHelp.Name = "tsmiHelp";
			this.tsmiHelp.Size = new System.Drawing.Size(44, 20);
			this.tsmiHelp.Text = "&Help";
			// 
			// tsmiHelpContents
			// 
			this.tsmiHelpContents.Name = "tsmiHelpContents";
			this.tsmiHelpContents.Size = new System.Drawing.Size(171, 22);
			this.tsmiHelpContents.Text = "Contents";
			this.tsmiHelpContents.Click += new System.EventHandler(this.tsmiHelpContents_Click);
			// 
			// tsmiHelpIndex
			// 
			this.tsmiHelpIndex.Name = "tsmiHelpIndex";
			this.tsmiHelpIndex.Size = new System.Drawing.Size(171, 22);
			this.tsmiHelpIndex.Text = "Index";
			this.tsmiHelpIndex.Click += new System.EventHandler(this.tsmiHelpIndex_Click);
			// 
			// tsmiHelpBackPanel
			// 
			this.tsmiHelpBackPanel.Name = "tsmiHelpBackPanel";
			this.tsmiHelpBackPanel.Size = new System.Drawing.Size(171, 22);
			this.tsmiHelpBackPanel.Text = "Back Panel...";
			this.tsmiHelpBackPanel.Click += new System.EventHandler(this.tsmiHelpBackPanel_Click);
			// 
			// tsmiHelpUpdate
			// 
			this.tsmiHelpUpdate.Name = "tsmiHelpUpdate";
			this.tsmiHelpUpdate.Size = new System.Drawing.Size(171, 22);
			this.tsmiHelpUpdate.Text = "Check for Updates";
			this.tsmiHelpUpdate.Click += new System.EventHandler(this.tsmiHelpUpdate_Click);
			// 
			// ToolStripSeparator6
			// 
			this.ToolStripSeparator6.Name = "ToolStripSeparator6";
			this.ToolStripSeparator6.Size = new System.Drawing.Size(173, 6);
			// 
			// tsmiOptionsSave
			// 
			this.tsmiOptionsSave.CheckOnClick = true;
			this.tsmiOptionsSave.Name = "tsmiOptionsSave";
			this.tsmiOptionsSave.Size = new System.Drawing.Size(176, 22);
			this.tsmiOptionsSave.Text = "Save Config on Exit";
			this.tsmiOptionsSave.Click += new System.EventHandler(this.tsmiOptionsSave_Click);
			// 
			// tsmiOptionsClear
			// 
			this.tsmiOptionsClear.Name = "tsmiOptionsClear";
			this.tsmiOptionsClear.Size = new System.Drawing.Size(176, 22);
			this.tsmiOptionsClear.Text = "Clear State";
			this.tsmiOptionsClear.Click += new System.EventHandler(this.tsmiOptionsClear_Click);
			// 
			// tsmiFileOpen
			// 
			this.tsmiFileOpen.Name = "tsmiFileOpen";
			this.tsmiFileOpen.Size = new System.Drawing.Size(157, 22);
			this.tsmiFileOpen.Text = "Open State...";
			this.tsmiFileOpen.Click += new System.EventHandler(this.tsmiFileOpen_Click);
			// 
			// msMain
			// 
			this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiEdit,
            this.tsmiMode,
            this.tsmiOptions,
            this.tsmiFlags,
            this.tsmiHelp});
			this.msMain.Location = new System.Drawing.Point(0, 0);
			this.msMain.Name = "msMain";
			this.msMain.Size = new System.Drawing.Size(512, 24);
			this.msMain.TabIndex = 2;
			// 
			// tsmiFile
			// 
			this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFileOpen,
            this.ToolStripSeparator3,
            this.tsmiFileSave,
            this.tsmiFileSaveAs,
            this.ToolStripSeparator1,
            this.tsmiFilePrint,
            this.tsmiFileSetup,
            this.ToolStripSeparator2,
            this.tsmiFileExit});
			this.tsmiFile.Name = "tsmiFile";
			this.tsmiFile.Size = new System.Drawing.Size(37, 20);
			this.tsmiFile.Text = "&File";
			// 
			// ToolStripSeparator3
			// 
			this.ToolStripSeparator3.Name = "ToolStripSeparator3";
			this.ToolStripSeparator3.Size = new System.Drawing.Size(154, 6);
			// 
			// tsmiFileSave
			// 
			this.tsmiFileSave.Name = "tsmiFileSave";
			this.tsmiFileSave.Size = new System.Drawing.Size(157, 22);
			this.tsmiFileSave.Text = "Save State";
			this.tsmiFileSave.Click += new System.EventHandler(this.tsmiFileSave_Click);
			// 
			// tsmiFileSaveAs
			// 
			this.tsmiFileSaveAs.Name = "tsmiFileSaveAs";
			this.tsmiFileSaveAs.Size = new System.Drawing.Size(157, 22);
			this.tsmiFileSaveAs.Text = "Save State As...";
			this.tsmiFileSaveAs.Click += new System.EventHandler(this.tsmiFileSaveAs_Click);
			// 
			// ToolStripSeparator1
			// 
			this.ToolStripSeparator1.Name = "ToolStripSeparator1";
			this.ToolStripSeparator1.Size = new System.Drawing.Size(154, 6);
			// 
			// tsmiFilePrint
			// 
			this.tsmiFilePrint.Name = "tsmiFilePrint";
			this.tsmiFilePrint.Size = new System.Drawing.Size(157, 22);
			this.tsmiFilePrint.Text = "Print Program...";
			this.tsmiFilePrint.Click += new System.EventHandler(this.tsmiFilePrint_Click);
			// 
			// tsmiFileSetup
			// 
			this.tsmiFileSetup.Name = "tsmiFileSetup";
			this.tsmiFileSetup.Size = new System.Drawing.Size(157, 22);
			this.tsmiFileSetup.Text = "Page Setup...";
			this.tsmiFileSetup.Click += new System.EventHandler(this.tsmiFileSetup_Click);
			// 
			// ToolStripSeparator2
			// 
			this.ToolStripSeparator2.Name = "ToolStripSeparator2";
			this.ToolStripSeparator2.Size = new System.Drawing.Size(154, 6);
			// 
			// tsmiFileExit
			// 
			this.tsmiFileExit.Name = "tsmiFileExit";
			this.tsmiFileExit.Size = new System.Drawing.Size(157, 22);
			this.tsmiFileExit.Text = "Exit";
			this.tsmiFileExit.Click += new System.EventHandler(this.tsmiFileExit_Click);
			// 
			// tsmiEdit
			// 
			this.tsmiEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiEditCopy,
            this.tsmiEditPaste});
			this.tsmiEdit.Name = "tsmiEdit";
			this.tsmiEdit.Size = new System.Drawing.Size(39, 20);
			this.tsmiEdit.Text = "&Edit";
			// 
			// tsmiEditCopy
			// 
			this.tsmiEditCopy.Name = "tsmiEditCopy";
			this.tsmiEditCopy.Size = new System.Drawing.Size(102, 22);
			this.tsmiEditCopy.Text = "Copy";
			this.tsmiEditCopy.Click += new System.EventHandler(this.tsmiEditCopy_Click);
			// 
			// tsmiEditPaste
			// 
			this.tsmiEditPaste.Name = "tsmiEditPaste";
			this.tsmiEditPaste.Size = new System.Drawing.Size(102, 22);
			this.tsmiEditPaste.Text = "Paste";
			this.tsmiEditPaste.Click += new System.EventHandler(this.tsmiEditPaste_Click);
			// 
			// tsmiMode
			// 
			this.tsmiMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiModeFloat,
            this.tsmiModeHex,
            this.tsmiModeDec,
            this.tsmiModeOct,
            this.tsmiModeBin,
            this.ToolStripSeparator5,
            this.tsmiModeSI,
            this.tsmiModePrecision});
			this.tsmiMode.Name = "tsmiMode";
			this.tsmiMode.Size = new System.Drawing.Size(50, 20);
			this.tsmiMode.Text = "&Mode";
			// 
			// tsmiModeFloat
			// 
			this.tsmiModeFloat.Name = "tsmiModeFloat";
			this.tsmiModeFloat.Size = new System.Drawing.Size(199, 22);
			this.tsmiModeFloat.Text = "Floating Point";
			this.tsmiModeFloat.Click += new System.EventHandler(this.tsmiModeFloat_Click);
			// 
			// tsmiModeHex
			// 
			this.tsmiModeHex.Name = "tsmiModeHex";
			this.tsmiModeHex.Size = new System.Drawing.Size(199, 22);
			this.tsmiModeHex.Text = "Hexadecimal";
			this.tsmiModeHex.Click += new System.EventHandler(this.tsmiModeHex_Click);
			// 
			// tsmiModeDec
			// 
			this.tsmiModeDec.Name = "tsmiModeDec";
			this.tsmiModeDec.Size = new System.Drawing.Size(199, 22);
			this.tsmiModeDec.Text = "Decimal";
			this.tsmiModeDec.Click += new System.EventHandler(this.tsmiModeDec_Click);
			// 
			// tsmiModeOct
			// 
			this.tsmiModeOct.Name = "tsmiModeOct";
			this.tsmiModeOct.Size = new System.Drawing.Size(199, 22);
			this.tsmiModeOct.Text = "Octal";
			this.tsmiModeOct.Click += new System.EventHandler(this.tsmiModeOct_Click);
			// 
			// tsmiModeBin
			// 
			this.tsmiModeBin.Name = "tsmiModeBin";
			this.tsmiModeBin.Size = new System.Drawing.Size(199, 22);
			this.tsmiModeBin.Text = "Binary";
			this.tsmiModeBin.Click += new System.EventHandler(this.tsmiModeBin_Click);
			// 
			// ToolStripSeparator5
			// 
			this.ToolStripSeparator5.Name = "ToolStripSeparator5";
			this.ToolStripSeparator5.Size = new System.Drawing.Size(196, 6);
			// 
			// tsmiModeSI
			// 
			this.tsmiModeSI.Name = "tsmiModeSI";
			this.tsmiModeSI.Size = new System.Drawing.Size(199, 22);
			this.tsmiModeSI.Text = "Scientific Notation";
			this.tsmiModeSI.Click += new System.EventHandler(this.tsmiModeSI_Click);
			// 
			// tsmiModePrecision
			// 
			this.tsmiModePrecision.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tscbModePrecision});
			this.tsmiModePrecision.Name = "tsmiModePrecision";
			this.tsmiModePrecision.Size = new System.Drawing.Size(199, 22);
			this.tsmiModePrecision.Text = "Floating Point Precision";
			// 
			// tscbModePrecision
			// 
			this.tscbModePrecision.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
			this.tscbModePrecision.Name = "tscbModePrecision";
			this.tscbModePrecision.Size = new System.Drawing.Size(121, 23);
			this.tscbModePrecision.SelectedIndexChanged += new System.EventHandler(this.tscbModePrecision_SelectedIndexChanged);
			// 
			// tsmiOptions
			// 
			this.tsmiOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOptionsClear,
            this.tsmiOptionsSave,
            this.ToolStripSeparator6,
            this.tsmiOptions8bit,
            this.tsmiOptions16bit,
            this.tsmiOptions32bit,
            this.tsmiOptions64bit,
            this.ToolStripSeparator7,
            this.tsmiOptions1sComp,
            this.tsmiOptions2sComp,
            this.tsmiOptionsUnsigned});
			this.tsmiOptions.Name = "tsmiOptions";
			this.tsmiOptions.Size = new System.Drawing.Size(61, 20);
			this.tsmiOptions.Text = "&Options";
			// 
			// pdlProgram
			// 
			this.pdlProgram.UseEXDialog = true;
			// 
			// tbDisplay
			// 
			this.tbDisplay.AutoScale = true;
			this.tbDisplay.BackColor = System.Drawing.Color.White;
			this.tbDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.75F);
			this.tbDisplay.Location = new System.Drawing.Point(54, 31);
			this.tbDisplay.MaxFontSize = 100;
			this.tbDisplay.MinFontSize = 5;
			this.tbDisplay.Multiline = true;
			this.tbDisplay.Name = "tbDisplay";
			this.tbDisplay.ReadOnly = true;
			this.tbDisplay.Size = new System.Drawing.Size(320, 38);
			this.tbDisplay.TabIndex = 39;
			this.tbDisplay.Text = "00000000 00000000 00000000 00000000 .b.";
			this.tbDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// BnPls
			// 
			this.BnPls.BackgroundImage = global::WRPN.Properties.Resources.BnPls;
			this.BnPls.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;	
			this.BnPls.FlatAppearance.BorderSize = 0;
			this.BnPls.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnPls.ImageDown = global::WRPN.Properties.Resources.BnPlsdn;
			this.BnPls.ImageHover = null;
			this.BnPls.ImageUp = global::WRPN.Properties.Resources.BnPls;
			this.BnPls.KeyCode = 64;
			this.BnPls.Location = new System.Drawing.Point(445, 264);
			this.BnPls.Name = "BnPls";
			this.BnPls.Size = new System.Drawing.Size(37, 33);
			this.BnPls.TabIndex = 38;
			this.BnPls.UseVisualStyleBackColor = true;
			this.BnPls.X = 445;
			this.BnPls.Y = 264;
			// 
			// BnCHS
			// 
			this.BnCHS.BackgroundImage = global::WRPN.Properties.Resources.BnCHS;
			this.BnCHS.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnCHS.FlatAppearance.BorderSize = 0;
			this.BnCHS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnCHS.ImageDown = global::WRPN.Properties.Resources.BnCHSdn;
			this.BnCHS.ImageHover = null;
			this.BnCHS.ImageUp = global::WRPN.Properties.Resources.BnCHS;
			this.BnCHS.KeyCode = 73;
			this.BnCHS.Location = new System.Drawing.Point(399, 264);
			this.BnCHS.Name = "BnCHS";
			this.BnCHS.Size = new System.Drawing.Size(37, 33);
			this.BnCHS.TabIndex = 37;
			this.BnCHS.UseVisualStyleBackColor = true;
			this.BnCHS.X = 399;
			this.BnCHS.Y = 264;
			// 
			// BnDp
			// 
			this.BnDp.BackgroundImage = global::WRPN.Properties.Resources.BnDp;
			this.BnDp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnDp.FlatAppearance.BorderSize = 0;
			this.BnDp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnDp.ImageDown = global::WRPN.Properties.Resources.BnDpdn;
			this.BnDp.ImageHover = null;
			this.BnDp.ImageUp = global::WRPN.Properties.Resources.BnDp;
			this.BnDp.KeyCode = 72;
			this.BnDp.Location = new System.Drawing.Point(353, 264);
			this.BnDp.Name = "BnDp";
			this.BnDp.Size = new System.Drawing.Size(37, 33);
			this.BnDp.TabIndex = 36;
			this.BnDp.UseVisualStyleBackColor = true;
			this.BnDp.X = 353;
			this.BnDp.Y = 264;
			// 
			// Bn0
			// 
			this.Bn0.BackgroundImage = global::WRPN.Properties.Resources.Bn0;
			this.Bn0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Bn0.FlatAppearance.BorderSize = 0;
			this.Bn0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Bn0.ImageDown = global::WRPN.Properties.Resources.Bn0dn;
			this.Bn0.ImageHover = null;
			this.Bn0.ImageUp = global::WRPN.Properties.Resources.Bn0;
			this.Bn0.KeyCode = 0;
			this.Bn0.Location = new System.Drawing.Point(307, 264);
			this.Bn0.Name = "Bn0";
			this.Bn0.Size = new System.Drawing.Size(37, 33);
			this.Bn0.TabIndex = 35;
			this.Bn0.UseVisualStyleBackColor = true;
			this.Bn0.X = 307;
			this.Bn0.Y = 264;
			// 
			// BnRCL
			// 
			this.BnRCL.BackgroundImage = global::WRPN.Properties.Resources.BnRCL;
			this.BnRCL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnRCL.FlatAppearance.BorderSize = 0;
			this.BnRCL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnRCL.ImageDown = global::WRPN.Properties.Resources.BnRCLdn;
			this.BnRCL.ImageHover = null;
			this.BnRCL.ImageUp = global::WRPN.Properties.Resources.BnRCL;
			this.BnRCL.KeyCode = 69;
			this.BnRCL.Location = new System.Drawing.Point(215, 264);
			this.BnRCL.Name = "BnRCL";
			this.BnRCL.Size = new System.Drawing.Size(37, 33);
			this.BnRCL.TabIndex = 34;
			this.BnRCL.UseVisualStyleBackColor = true;
			this.BnRCL.X = 215;
			this.BnRCL.Y = 264;
			// 
			// BnSTO
			// 
			this.BnSTO.BackgroundImage = global::WRPN.Properties.Resources.BnSTO;
			this.BnSTO.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnSTO.FlatAppearance.BorderSize = 0;
			this.BnSTO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnSTO.ImageDown = global::WRPN.Properties.Resources.BnSTOdn;
			this.BnSTO.ImageHover = null;
			this.BnSTO.ImageUp = global::WRPN.Properties.Resources.BnSTO;
			this.BnSTO.KeyCode = 68;
			this.BnSTO.Location = new System.Drawing.Point(169, 264);
			this.BnSTO.Name = "BnSTO";
			this.BnSTO.Size = new System.Drawing.Size(37, 33);
			this.BnSTO.TabIndex = 33;
			this.BnSTO.UseVisualStyleBackColor = true;
			this.BnSTO.X = 169;
			this.BnSTO.Y = 264;
			// 
			// BnGKey
			// 
			this.BnGKey.BackgroundImage = global::WRPN.Properties.Resources.BnGkey;
			this.BnGKey.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnGKey.FlatAppearance.BorderSize = 0;
			this.BnGKey.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnGKey.ImageDown = global::WRPN.Properties.Resources.BnGkeyDn;
			this.BnGKey.ImageHover = null;
			this.BnGKey.ImageUp = global::WRPN.Properties.Resources.BnGkey;
			this.BnGKey.KeyCode = 67;
			this.BnGKey.Location = new System.Drawing.Point(123, 264);
			this.BnGKey.Name = "BnGKey";
			this.BnGKey.Size = new System.Drawing.Size(37, 33);
			this.BnGKey.TabIndex = 32;
			this.BnGKey.UseVisualStyleBackColor = true;
			this.BnGKey.X = 123;
			this.BnGKey.Y = 264;
			// 
			// BnFKey
			// 
			this.BnFKey.BackgroundImage = global::WRPN.Properties.Resources.BnFkey;
			this.BnFKey.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnFKey.FlatAppearance.BorderSize = 0;
			this.BnFKey.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnFKey.ImageDown = global::WRPN.Properties.Resources.BnFkeyDn;
			this.BnFKey.ImageHover = null;
			this.BnFKey.ImageUp = global::WRPN.Properties.Resources.BnFkey;
			this.BnFKey.KeyCode = 66;
			this.BnFKey.Location = new System.Drawing.Point(77, 264);
			this.BnFKey.Name = "BnFKey";
			this.BnFKey.Size = new System.Drawing.Size(37, 33);
			this.BnFKey.TabIndex = 31;
			this.BnFKey.UseVisualStyleBackColor = true;
			this.BnFKey.X = 77;
			this.BnFKey.Y = 264;
			// 
			// BnON
			// 
			this.BnON.BackgroundImage = global::WRPN.Properties.Resources.BnON;
			this.BnON.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnON.FlatAppearance.BorderSize = 0;
			this.BnON.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnON.ImageDown = global::WRPN.Properties.Resources.BnONdn;
			this.BnON.ImageHover = null;
			this.BnON.ImageUp = global::WRPN.Properties.Resources.BnON;
			this.BnON.KeyCode = 65;
			this.BnON.Location = new System.Drawing.Point(31, 264);
			this.BnON.Name = "BnON";
			this.BnON.Size = new System.Drawing.Size(37, 33);
			this.BnON.TabIndex = 30;
			this.BnON.UseVisualStyleBackColor = true;
			this.BnON.X = 31;
			this.BnON.Y = 264;
			// 
			// BnMin
			// 
			this.BnMin.BackgroundImage = global::WRPN.Properties.Resources.BnMin;
			this.BnMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnMin.FlatAppearance.BorderSize = 0;
			this.BnMin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnMin.ImageDown = global::WRPN.Properties.Resources.BnMindn;
			this.BnMin.ImageHover = null;
			this.BnMin.ImageUp = global::WRPN.Properties.Resources.BnMin;
			this.BnMin.KeyCode = 48;
			this.BnMin.Location = new System.Drawing.Point(445, 213);
			this.BnMin.Name = "BnMin";
			this.BnMin.Size = new System.Drawing.Size(37, 33);
			this.BnMin.TabIndex = 29;
			this.BnMin.UseVisualStyleBackColor = true;
			this.BnMin.X = 445;
			this.BnMin.Y = 213;
			// 
			// Bn3
			// 
			this.Bn3.BackgroundImage = global::WRPN.Properties.Resources.Bn3;
			this.Bn3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Bn3.FlatAppearance.BorderSize = 0;
			this.Bn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Bn3.ImageDown = global::WRPN.Properties.Resources.Bn3dn;
			this.Bn3.ImageHover = null;
			this.Bn3.ImageUp = global::WRPN.Properties.Resources.Bn3;
			this.Bn3.KeyCode = 3;
			this.Bn3.Location = new System.Drawing.Point(399, 213);
			this.Bn3.Name = "Bn3";
			this.Bn3.Size = new System.Drawing.Size(37, 33);
			this.Bn3.TabIndex = 28;
			this.Bn3.UseVisualStyleBackColor = true;
			this.Bn3.X = 399;
			this.Bn3.Y = 213;
			// 
			// Bn2
			// 
			this.Bn2.BackgroundImage = global::WRPN.Properties.Resources.Bn2;
			this.Bn2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Bn2.FlatAppearance.BorderSize = 0;
			this.Bn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Bn2.ImageDown = global::WRPN.Properties.Resources.Bn2dn;
			this.Bn2.ImageHover = null;
			this.Bn2.ImageUp = global::WRPN.Properties.Resources.Bn2;
			this.Bn2.KeyCode = 2;
			this.Bn2.Location = new System.Drawing.Point(353, 213);
			this.Bn2.Name = "Bn2";
			this.Bn2.Size = new System.Drawing.Size(37, 33);
			this.Bn2.TabIndex = 27;
			this.Bn2.UseVisualStyleBackColor = true;
			this.Bn2.X = 353;
			this.Bn2.Y = 213;
			// 
			// Bn1
			// 
			this.Bn1.BackgroundImage = global::WRPN.Properties.Resources.Bn1;
			this.Bn1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Bn1.FlatAppearance.BorderSize = 0;
			this.Bn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Bn1.ImageDown = global::WRPN.Properties.Resources.Bn1dn;
			this.Bn1.ImageHover = null;
			this.Bn1.ImageUp = global::WRPN.Properties.Resources.Bn1;
			this.Bn1.KeyCode = 1;
			this.Bn1.Location = new System.Drawing.Point(307, 213);
			this.Bn1.Name = "Bn1";
			this.Bn1.Size = new System.Drawing.Size(37, 33);
			this.Bn1.TabIndex = 26;
			this.Bn1.UseVisualStyleBackColor = true;
			this.Bn1.X = 307;
			this.Bn1.Y = 213;
			// 
			// BnEnt
			// 
			this.BnEnt.BackgroundImage = global::WRPN.Properties.Resources.BnEnt;
			this.BnEnt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnEnt.FlatAppearance.BorderSize = 0;
			this.BnEnt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnEnt.ImageDown = global::WRPN.Properties.Resources.BnEntdn;
			this.BnEnt.ImageHover = null;
			this.BnEnt.ImageUp = global::WRPN.Properties.Resources.BnEnt;
			this.BnEnt.KeyCode = 54;
			this.BnEnt.Location = new System.Drawing.Point(261, 213);
			this.BnEnt.Name = "BnEnt";
			this.BnEnt.Size = new System.Drawing.Size(37, 84);
			this.BnEnt.TabIndex = 25;
			this.BnEnt.UseVisualStyleBackColor = true;
			this.BnEnt.X = 261;
			this.BnEnt.Y = 213;
			// 
			// BnBSP
			// 
			this.BnBSP.BackgroundImage = global::WRPN.Properties.Resources.BnBSP;
			this.BnBSP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnBSP.FlatAppearance.BorderSize = 0;
			this.BnBSP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnBSP.ImageDown = global::WRPN.Properties.Resources.BnBSPdn;
			this.BnBSP.ImageHover = null;
			this.BnBSP.ImageUp = global::WRPN.Properties.Resources.BnBSP;
			this.BnBSP.KeyCode = 53;
			this.BnBSP.Location = new System.Drawing.Point(215, 213);
			this.BnBSP.Name = "BnBSP";
			this.BnBSP.Size = new System.Drawing.Size(37, 33);
			this.BnBSP.TabIndex = 24;
			this.BnBSP.UseVisualStyleBackColor = true;
			this.BnBSP.X = 215;
			this.BnBSP.Y = 213;
			// 
			// BnXY
			// 
			this.BnXY.BackgroundImage = global::WRPN.Properties.Resources.BnXY;
			this.BnXY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnXY.FlatAppearance.BorderSize = 0;
			this.BnXY.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnXY.ImageDown = global::WRPN.Properties.Resources.BnXYdn;
			this.BnXY.ImageHover = null;
			this.BnXY.ImageUp = global::WRPN.Properties.Resources.BnXY;
			this.BnXY.KeyCode = 52;
			this.BnXY.Location = new System.Drawing.Point(169, 213);
			this.BnXY.Name = "BnXY";
			this.BnXY.Size = new System.Drawing.Size(37, 33);
			this.BnXY.TabIndex = 23;
			this.BnXY.UseVisualStyleBackColor = true;
			this.BnXY.X = 169;
			this.BnXY.Y = 213;
			// 
			// BnRol
			// 
			this.BnRol.BackgroundImage = global::WRPN.Properties.Resources.BnRol;
			this.BnRol.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnRol.FlatAppearance.BorderSize = 0;
			this.BnRol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnRol.ImageDown = global::WRPN.Properties.Resources.BnRoldn;
			this.BnRol.ImageHover = null;
			this.BnRol.ImageUp = global::WRPN.Properties.Resources.BnRol;
			this.BnRol.KeyCode = 51;
			this.BnRol.Location = new System.Drawing.Point(123, 213);
			this.BnRol.Name = "BnRol";
			this.BnRol.Size = new System.Drawing.Size(37, 33);
			this.BnRol.TabIndex = 22;
			this.BnRol.UseVisualStyleBackColor = true;
			this.BnRol.X = 123;
			this.BnRol.Y = 213;
			// 
			// BnSST
			// 
			this.BnSST.BackgroundImage = global::WRPN.Properties.Resources.BnSST;
			this.BnSST.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnSST.FlatAppearance.BorderSize = 0;
			this.BnSST.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnSST.ImageDown = global::WRPN.Properties.Resources.BnSSTdn;
			this.BnSST.ImageHover = null;
			this.BnSST.ImageUp = global::WRPN.Properties.Resources.BnSST;
			this.BnSST.KeyCode = 50;
			this.BnSST.Location = new System.Drawing.Point(77, 213);
			this.BnSST.Name = "BnSST";
			this.BnSST.Size = new System.Drawing.Size(37, 33);
			this.BnSST.TabIndex = 21;
			this.BnSST.UseVisualStyleBackColor = true;
			this.BnSST.X = 77;
			this.BnSST.Y = 213;
			// 
			// BnRS
			// 
			this.BnRS.BackgroundImage = global::WRPN.Properties.Resources.BnRS;
			this.BnRS.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnRS.FlatAppearance.BorderSize = 0;
			this.BnRS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnRS.ImageDown = global::WRPN.Properties.Resources.BnRSdn;
			this.BnRS.ImageHover = null;
			this.BnRS.ImageUp = global::WRPN.Properties.Resources.BnRS;
			this.BnRS.KeyCode = 49;
			this.BnRS.Location = new System.Drawing.Point(31, 213);
			this.BnRS.Name = "BnRS";
			this.BnRS.Size = new System.Drawing.Size(37, 33);
			this.BnRS.TabIndex = 20;
			this.BnRS.UseVisualStyleBackColor = true;
			this.BnRS.X = 31;
			this.BnRS.Y = 213;
			// 
			// BnMul
			// 
			this.BnMul.BackgroundImage = global::WRPN.Properties.Resources.BnMul;
			this.BnMul.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnMul.FlatAppearance.BorderSize = 0;
			this.BnMul.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnMul.ImageDown = global::WRPN.Properties.Resources.BnMuldn;
			this.BnMul.ImageHover = null;
			this.BnMul.ImageUp = global::WRPN.Properties.Resources.BnMul;
			this.BnMul.KeyCode = 32;
			this.BnMul.Location = new System.Drawing.Point(445, 162);
			this.BnMul.Name = "BnMul";
			this.BnMul.Size = new System.Drawing.Size(37, 33);
			this.BnMul.TabIndex = 19;
			this.BnMul.UseVisualStyleBackColor = true;
			this.BnMul.X = 445;
			this.BnMul.Y = 162;
			// 
			// Bn6
			// 
			this.Bn6.BackgroundImage = global::WRPN.Properties.Resources.Bn6;
			this.Bn6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Bn6.FlatAppearance.BorderSize = 0;
			this.Bn6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Bn6.ImageDown = global::WRPN.Properties.Resources.Bn6dn;
			this.Bn6.ImageHover = null;
			this.Bn6.ImageUp = global::WRPN.Properties.Resources.Bn6;
			this.Bn6.KeyCode = 6;
			this.Bn6.Location = new System.Drawing.Point(399, 162);
			this.Bn6.Name = "Bn6";
			this.Bn6.Size = new System.Drawing.Size(37, 33);
			this.Bn6.TabIndex = 18;
			this.Bn6.UseVisualStyleBackColor = true;
			this.Bn6.X = 399;
			this.Bn6.Y = 162;
			// 
			// Bn5
			// 
			this.Bn5.BackgroundImage = global::WRPN.Properties.Resources.Bn5;
			this.Bn5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Bn5.FlatAppearance.BorderSize = 0;
			this.Bn5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Bn5.ImageDown = global::WRPN.Properties.Resources.Bn5dn;
			this.Bn5.ImageHover = null;
			this.Bn5.ImageUp = global::WRPN.Properties.Resources.Bn5;
			this.Bn5.KeyCode = 5;
			this.Bn5.Location = new System.Drawing.Point(353, 162);
			this.Bn5.Name = "Bn5";
			this.Bn5.Size = new System.Drawing.Size(37, 33);
			this.Bn5.TabIndex = 17;
			this.Bn5.UseVisualStyleBackColor = true;
			this.Bn5.X = 353;
			this.Bn5.Y = 162;
			// 
			// Bn4
			// 
			this.Bn4.BackgroundImage = global::WRPN.Properties.Resources.Bn4;
			this.Bn4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Bn4.FlatAppearance.BorderSize = 0;
			this.Bn4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Bn4.ImageDown = global::WRPN.Properties.Resources.Bn4dn;
			this.Bn4.ImageHover = null;
			this.Bn4.ImageUp = global::WRPN.Properties.Resources.Bn4;
			this.Bn4.KeyCode = 4;
			this.Bn4.Location = new System.Drawing.Point(307, 162);
			this.Bn4.Name = "Bn4";
			this.Bn4.Size = new System.Drawing.Size(37, 33);
			this.Bn4.TabIndex = 16;
			this.Bn4.UseVisualStyleBackColor = true;
			this.Bn4.X = 307;
			this.Bn4.Y = 162;
			// 
			// BnBIN
			// 
			this.BnBIN.BackgroundImage = global::WRPN.Properties.Resources.BnBIN;
			this.BnBIN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnBIN.FlatAppearance.BorderSize = 0;
			this.BnBIN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnBIN.ImageDown = global::WRPN.Properties.Resources.BnBINdn;
			this.BnBIN.ImageHover = null;
			this.BnBIN.ImageUp = global::WRPN.Properties.Resources.BnBIN;
			this.BnBIN.KeyCode = 38;
			this.BnBIN.Location = new System.Drawing.Point(261, 162);
			this.BnBIN.Name = "BnBIN";
			this.BnBIN.Size = new System.Drawing.Size(37, 33);
			this.BnBIN.TabIndex = 15;
			this.BnBIN.UseVisualStyleBackColor = true;
			this.BnBIN.X = 261;
			this.BnBIN.Y = 162;
			// 
			// BnOCT
			// 
			this.BnOCT.BackgroundImage = global::WRPN.Properties.Resources.BnOCT;
			this.BnOCT.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnOCT.FlatAppearance.BorderSize = 0;
			this.BnOCT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnOCT.ImageDown = global::WRPN.Properties.Resources.BnOCTdn;
			this.BnOCT.ImageHover = null;
			this.BnOCT.ImageUp = global::WRPN.Properties.Resources.BnOCT;
			this.BnOCT.KeyCode = 37;
			this.BnOCT.Location = new System.Drawing.Point(215, 162);
			this.BnOCT.Name = "BnOCT";
			this.BnOCT.Size = new System.Drawing.Size(37, 33);
			this.BnOCT.TabIndex = 14;
			this.BnOCT.UseVisualStyleBackColor = true;
			this.BnOCT.X = 215;
			this.BnOCT.Y = 162;
			// 
			// BnDEC
			// 
			this.BnDEC.BackgroundImage = global::WRPN.Properties.Resources.BnDEC;
			this.BnDEC.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnDEC.FlatAppearance.BorderSize = 0;
			this.BnDEC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnDEC.ImageDown = global::WRPN.Properties.Resources.BnDECdn;
			this.BnDEC.ImageHover = null;
			this.BnDEC.ImageUp = global::WRPN.Properties.Resources.BnDEC;
			this.BnDEC.KeyCode = 36;
			this.BnDEC.Location = new System.Drawing.Point(169, 162);
			this.BnDEC.Name = "BnDEC";
			this.BnDEC.Size = new System.Drawing.Size(37, 33);
			this.BnDEC.TabIndex = 13;
			this.BnDEC.UseVisualStyleBackColor = true;
			this.BnDEC.X = 169;
			this.BnDEC.Y = 162;
			// 
			// BnHEX
			// 
			this.BnHEX.BackgroundImage = global::WRPN.Properties.Resources.BnHEX;
			this.BnHEX.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnHEX.FlatAppearance.BorderSize = 0;
			this.BnHEX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnHEX.ImageDown = global::WRPN.Properties.Resources.BnHEXdn;
			this.BnHEX.ImageHover = null;
			this.BnHEX.ImageUp = global::WRPN.Properties.Resources.BnHEX;
			this.BnHEX.KeyCode = 35;
			this.BnHEX.Location = new System.Drawing.Point(123, 162);
			this.BnHEX.Name = "BnHEX";
			this.BnHEX.Size = new System.Drawing.Size(37, 33);
			this.BnHEX.TabIndex = 12;
			this.BnHEX.UseVisualStyleBackColor = true;
			this.BnHEX.X = 123;
			this.BnHEX.Y = 162;
			// 
			// BnGTO
			// 
			this.BnGTO.BackgroundImage = global::WRPN.Properties.Resources.BnGTO;
			this.BnGTO.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnGTO.FlatAppearance.BorderSize = 0;
			this.BnGTO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnGTO.ImageDown = global::WRPN.Properties.Resources.BnGTOdn;
			this.BnGTO.ImageHover = null;
			this.BnGTO.ImageUp = global::WRPN.Properties.Resources.BnGTO;
			this.BnGTO.KeyCode = 34;
			this.BnGTO.Location = new System.Drawing.Point(77, 162);
			this.BnGTO.Name = "BnGTO";
			this.BnGTO.Size = new System.Drawing.Size(37, 33);
			this.BnGTO.TabIndex = 11;
			this.BnGTO.UseVisualStyleBackColor = true;
			this.BnGTO.X = 77;
			this.BnGTO.Y = 162;
			// 
			// BnGSB
			// 
			this.BnGSB.BackgroundImage = global::WRPN.Properties.Resources.BnGSB;
			this.BnGSB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnGSB.FlatAppearance.BorderSize = 0;
			this.BnGSB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnGSB.ImageDown = global::WRPN.Properties.Resources.BnGSBdn;
			this.BnGSB.ImageHover = null;
			this.BnGSB.ImageUp = global::WRPN.Properties.Resources.BnGSB;
			this.BnGSB.KeyCode = 33;
			this.BnGSB.Location = new System.Drawing.Point(31, 162);
			this.BnGSB.Name = "BnGSB";
			this.BnGSB.Size = new System.Drawing.Size(37, 33);
			this.BnGSB.TabIndex = 10;
			this.BnGSB.UseVisualStyleBackColor = true;
			this.BnGSB.X = 31;
			this.BnGSB.Y = 162;
			// 
			// BnDiv
			// 
			this.BnDiv.BackgroundImage = global::WRPN.Properties.Resources.BnDiv;
			this.BnDiv.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnDiv.FlatAppearance.BorderSize = 0;
			this.BnDiv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnDiv.ImageDown = global::WRPN.Properties.Resources.BnDivdn;
			this.BnDiv.ImageHover = null;
			this.BnDiv.ImageUp = global::WRPN.Properties.Resources.BnDiv;
			this.BnDiv.KeyCode = 16;
			this.BnDiv.Location = new System.Drawing.Point(445, 111);
			this.BnDiv.Name = "BnDiv";
			this.BnDiv.Size = new System.Drawing.Size(37, 33);
			this.BnDiv.TabIndex = 9;
			this.BnDiv.UseVisualStyleBackColor = true;
			this.BnDiv.X = 445;
			this.BnDiv.Y = 111;
			// 
			// Bn9
			// 
			this.Bn9.BackgroundImage = global::WRPN.Properties.Resources.Bn9;
			this.Bn9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Bn9.FlatAppearance.BorderSize = 0;
			this.Bn9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Bn9.ImageDown = global::WRPN.Properties.Resources.Bn9dn;
			this.Bn9.ImageHover = null;
			this.Bn9.ImageUp = global::WRPN.Properties.Resources.Bn9;
			this.Bn9.KeyCode = 9;
			this.Bn9.Location = new System.Drawing.Point(399, 111);
			this.Bn9.Name = "Bn9";
			this.Bn9.Size = new System.Drawing.Size(37, 33);
			this.Bn9.TabIndex = 8;
			this.Bn9.UseVisualStyleBackColor = true;
			this.Bn9.X = 399;
			this.Bn9.Y = 111;
			// 
			// Bn8
			// 
			this.Bn8.BackgroundImage = global::WRPN.Properties.Resources.Bn8;
			this.Bn8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Bn8.FlatAppearance.BorderSize = 0;
			this.Bn8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Bn8.ImageDown = global::WRPN.Properties.Resources.Bn8dn;
			this.Bn8.ImageHover = null;
			this.Bn8.ImageUp = global::WRPN.Properties.Resources.Bn8;
			this.Bn8.KeyCode = 8;
			this.Bn8.Location = new System.Drawing.Point(353, 111);
			this.Bn8.Name = "Bn8";
			this.Bn8.Size = new System.Drawing.Size(37, 33);
			this.Bn8.TabIndex = 7;
			this.Bn8.UseVisualStyleBackColor = true;
			this.Bn8.X = 353;
			this.Bn8.Y = 111;
			// 
			// Bn7
			// 
			this.Bn7.BackgroundImage = global::WRPN.Properties.Resources.Bn7;
			this.Bn7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Bn7.FlatAppearance.BorderSize = 0;
			this.Bn7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Bn7.ImageDown = global::WRPN.Properties.Resources.Bn7dn;
			this.Bn7.ImageHover = null;
			this.Bn7.ImageUp = global::WRPN.Properties.Resources.Bn7;
			this.Bn7.KeyCode = 7;
			this.Bn7.Location = new System.Drawing.Point(307, 111);
			this.Bn7.Name = "Bn7";
			this.Bn7.Size = new System.Drawing.Size(37, 33);
			this.Bn7.TabIndex = 6;
			this.Bn7.UseVisualStyleBackColor = true;
			this.Bn7.X = 307;
			this.Bn7.Y = 111;
			// 
			// BnF
			// 
			this.BnF.BackgroundImage = global::WRPN.Properties.Resources.BnF;
			this.BnF.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnF.FlatAppearance.BorderSize = 0;
			this.BnF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnF.ImageDown = global::WRPN.Properties.Resources.BnFdn;
			this.BnF.ImageHover = null;
			this.BnF.ImageUp = global::WRPN.Properties.Resources.BnF;
			this.BnF.KeyCode = 15;
			this.BnF.Location = new System.Drawing.Point(261, 111);
			this.BnF.Name = "BnF";
			this.BnF.Size = new System.Drawing.Size(37, 33);
			this.BnF.TabIndex = 5;
			this.BnF.UseVisualStyleBackColor = true;
			this.BnF.X = 261;
			this.BnF.Y = 111;
			// 
			// BnE
			// 
			this.BnE.BackgroundImage = global::WRPN.Properties.Resources.BnE;
			this.BnE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnE.FlatAppearance.BorderSize = 0;
			this.BnE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnE.ImageDown = global::WRPN.Properties.Resources.BnEdn;
			this.BnE.ImageHover = null;
			this.BnE.ImageUp = global::WRPN.Properties.Resources.BnE;
			this.BnE.KeyCode = 14;
			this.BnE.Location = new System.Drawing.Point(215, 111);
			this.BnE.Name = "BnE";
			this.BnE.Size = new System.Drawing.Size(37, 33);
			this.BnE.TabIndex = 4;
			this.BnE.UseVisualStyleBackColor = true;
			this.BnE.X = 215;
			this.BnE.Y = 111;
			// 
			// BnD
			// 
			this.BnD.BackgroundImage = global::WRPN.Properties.Resources.BnD;
			this.BnD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnD.FlatAppearance.BorderSize = 0;
			this.BnD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnD.ImageDown = global::WRPN.Properties.Resources.BnDdn;
			this.BnD.ImageHover = null;
			this.BnD.ImageUp = global::WRPN.Properties.Resources.BnD;
			this.BnD.KeyCode = 13;
			this.BnD.Location = new System.Drawing.Point(169, 111);
			this.BnD.Name = "BnD";
			this.BnD.Size = new System.Drawing.Size(37, 33);
			this.BnD.TabIndex = 3;
			this.BnD.UseVisualStyleBackColor = true;
			this.BnD.X = 169;
			this.BnD.Y = 111;
			// 
			// BnC
			// 
			this.BnC.BackgroundImage = global::WRPN.Properties.Resources.BnC;
			this.BnC.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnC.FlatAppearance.BorderSize = 0;
			this.BnC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnC.ImageDown = global::WRPN.Properties.Resources.BnCdn;
			this.BnC.ImageHover = null;
			this.BnC.ImageUp = global::WRPN.Properties.Resources.BnC;
			this.BnC.KeyCode = 12;
			this.BnC.Location = new System.Drawing.Point(123, 111);
			this.BnC.Name = "BnC";
			this.BnC.Size = new System.Drawing.Size(37, 33);
			this.BnC.TabIndex = 2;
			this.BnC.UseVisualStyleBackColor = true;
			this.BnC.X = 123;
			this.BnC.Y = 111;
			// 
			// BnB
			// 
			this.BnB.BackgroundImage = global::WRPN.Properties.Resources.BnB;
			this.BnB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnB.FlatAppearance.BorderSize = 0;
			this.BnB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnB.ImageDown = global::WRPN.Properties.Resources.BnBdn;
			this.BnB.ImageHover = null;
			this.BnB.ImageUp = global::WRPN.Properties.Resources.BnB;
			this.BnB.KeyCode = 11;
			this.BnB.Location = new System.Drawing.Point(77, 111);
			this.BnB.Name = "BnB";
			this.BnB.Size = new System.Drawing.Size(37, 33);
			this.BnB.TabIndex = 1;
			this.BnB.UseVisualStyleBackColor = true;
			this.BnB.X = 77;
			this.BnB.Y = 111;
			// 
			// BnA
			// 
			this.BnA.BackgroundImage = global::WRPN.Properties.Resources.BnA;
			this.BnA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.BnA.FlatAppearance.BorderSize = 0;
			this.BnA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BnA.ImageDown = global::WRPN.Properties.Resources.BnAdn;
			this.BnA.ImageHover = null;
			this.BnA.ImageUp = global::WRPN.Properties.Resources.BnA;
			this.BnA.KeyCode = 10;
			this.BnA.Location = new System.Drawing.Point(31, 111);
			this.BnA.Name = "BnA";
			this.BnA.Size = new System.Drawing.Size(37, 33);
			this.BnA.TabIndex = 0;
			this.BnA.UseVisualStyleBackColor = true;
			this.BnA.X = 31;
			this.BnA.Y = 111;
			// 
			// fmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(512, 344);
			this.Controls.Add(this.pnCalcFace);
			this.Controls.Add(this.msMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MinimumSize = new System.Drawing.Size(528, 382);
			this.Name = "fmMain";
			this.Text = "Windows Reverse Polish Notation Calculator";
			this.pnCalcFace.ResumeLayout(false);
			this.pnCalcFace.PerformLayout();
			this.msMain.ResumeLayout(false);
			this.msMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
