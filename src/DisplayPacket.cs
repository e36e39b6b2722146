/*
 * Carries one display update: main and alternate text, five annunciator flags, a bounded delay, a
 * beep flag, a menu-refresh flag and a start request. Setters that get a null string or an
 * out-of-range delay drop the value without throwing, so the field keeps what it had before.
 */
using System;

namespace WRPN
{
    public class DisplayPacket
    {
        #region Private Vars
        /// <summary>
        /// Bounds for Delay, both inclusive; the setter ignores anything outside 0..5000.
        /// </summary>
        private const int MIN_SLEEP = 0;
        private const int MAX_SLEEP = 5000;

        private string pfvDisplayText;
        private string pfvAlternateText;

        private bool pfvF_Annunciator;
        private bool pfvG_Annunciator;
        private bool pfvCarry_Annunciator;
        private bool pfvOverflow_Annunciator;
        private bool pfvPrgm_Annunciator;
        private int pfvDelay;
        private bool pfvMenuNeedsUpdating;
        private bool pfvBeep;

        private StartType pfvStart;
        #endregion Private Vars
        #region Constructor

        /// <summary>
        /// A packet whose properties are never set has empty texts, every flag false, zero delay
        /// and Start None.
        /// </summary>
        public DisplayPacket()
        {
            pfvDisplayText = String.Empty;
            pfvAlternateText = String.Empty;
            pfvF_Annunciator = false;
            pfvG_Annunciator = false;
            pfvCarry_Annunciator = false;
            pfvOverflow_Annunciator = false;
            pfvPrgm_Annunciator = false;
            pfvDelay = 0;
            pfvMenuNeedsUpdating = false;
            pfvBeep = false;
            pfvStart = StartType.None;
        }

        #endregion Constructor
        #region Public Properties

        public string DisplayText
        {
            get { return pfvDisplayText; }
            // A null assignment is ignored, so DisplayText is never null; an empty string is still
            // accepted.
            set { if (value != null) pfvDisplayText = value; }
        }

        public string AlternateText
        {
            get { return pfvAlternateText; }
            // Same null rule as DisplayText: AlternateText stays non-null.
            set { if (value != null) pfvAlternateText = value; }
        }

        public bool F_Annunciator
        {
            get { return pfvF_Annunciator; }
            set { pfvF_Annunciator = value; }
        }

        public bool G_Annunciator
        {
            get { return pfvG_Annunciator; }
            set { pfvG_Annunciator = value; }
        }

        public bool Carry_Annunciator
        {
            get { return pfvCarry_Annunciator; }
            set { pfvCarry_Annunciator = value; }
        }

        public bool Overflow_Annunciator
        {
            get { return pfvOverflow_Annunciator; }
            set { pfvOverflow_Annunciator = value; }
        }

        public bool Prgm_Annunciator
        {
            get { return pfvPrgm_Annunciator; }
            set { pfvPrgm_Annunciator = value; }
        }

        public int Delay
        {
            get { return pfvDelay; }
            // Setting 6000 or -1 leaves the previous delay in place, while 0 and 5000 are both
            // stored.
            set { if (value >= MIN_SLEEP && value <= MAX_SLEEP) pfvDelay = value; }
        }

        public bool MenuNeedsUpdating
        {
            get { return pfvMenuNeedsUpdating; }
            set { pfvMenuNeedsUpdating = value; }
        }

        public bool Beep
        {
            get { return pfvBeep; }
            set { pfvBeep = value; }
        }

        public StartType Start
        {
            get { return pfvStart; }
            set { pfvStart = value; }
        }

        #endregion Public Properties
        #region Enumerations

        /// <summary>
        /// Kinds of start request a packet can carry; the constructor sets None.
        /// </summary>
        public enum StartType
        {
            None,
            RunProgram,
            RunLine
        }

        #endregion Enumerations
    }
}
