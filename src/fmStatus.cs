/*
 * Shows a snapshot of a CalcState in a window. UpdateStatus copies the modes, flags, the T/Z/Y/X
 * stack registers, LastX, Index and program position into the form's controls, and UpdateHistory
 * appends one key string per call to a list. Set calc_state before calling UpdateStatus, because
 * cs is read without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WRPN
{
    public partial class fmStatus : Form
    {
        CalcState cs;

        public CalcState calc_state
        {
            get { return cs; }
            set { cs = value; }
        }

        public fmStatus()
        {
            InitializeComponent();
            // This static setting turns off cross-thread checks for every control in the process,
            // so calls from other threads do not throw.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        public void UpdateStatus()
        {
            tbOptMode.Text = cs.OpMode.ToString();
            tbArithMode.Text = cs.ArithMode.ToString();
            tbFloat.Text = cs.FloatPrecision.ToString();
            tbWordSize.Text = cs.WordSize.ToString();
            cbUser0.Checked = cs.Flags[(int)CalcState.CalcFlag.User0];
            cbUser1.Checked = cs.Flags[(int)CalcState.CalcFlag.User1];
            cbUser2.Checked = cs.Flags[(int)CalcState.CalcFlag.User2];
            cbLeading0.Checked = cs.Flags[(int)CalcState.CalcFlag.LeadingZero];
            cbCarry.Checked = cs.Flags[(int)CalcState.CalcFlag.Carry];
            cbOverflow.Checked = cs.Flags[(int)CalcState.CalcFlag.Overflow];
            tbTF.Text = cs.Stack.T.FVal.ToString();
            tbTB.Text = cs.Stack.T.BiVal.ToString();
            tbZF.Text = cs.Stack.Z.FVal.ToString();
            tbZB.Text = cs.Stack.Z.BiVal.ToString();
            tbYF.Text = cs.Stack.Y.FVal.ToString();
            tbYB.Text = cs.Stack.Y.BiVal.ToString();
            tbXF.Text = cs.Stack.X.FVal.ToString();
            tbXB.Text = cs.Stack.X.BiVal.ToString();
            tbLastXF.Text=cs.RegLastX.FVal.ToString();
            tbLastXB.Text = cs.RegLastX.BiVal.ToString();
            tbIndexF.Text=cs.RegIndex.FVal.ToString();
            tbIndexB.Text=cs.RegIndex.BiVal.ToString();
            tbPrgmPos.Text=cs.PrgmPosition.ToString();
            // PrgmPosition counts from 1, so position 3 shows PrgmMemory[2]. Outside 1..Count, the
            // previous line text stays in the box.
            if (cs.PrgmPosition > 0 & cs.PrgmPosition <= cs.PrgmMemory.Count)
            {
                tbPrgmLine.Text = cs.PrgmMemory[cs.PrgmPosition-1];
            }
        }

        public void UpdateHistory(string key)
        {
            // Duplicates are kept and the list is never trimmed.
            lbHistory.Items.Add(key);
        }
    }
}
