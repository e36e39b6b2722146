/*
 * Fills the about dialog. The constructor appends the assembly version, release date and framework
 * to the label texts and copies the home URL and email from settings into the link labels. Each
 * link opens through the shell, and OK closes the form.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace WRPN
{
    public partial class fmAbout : System.Windows.Forms.Form
    {
        #region Constants
        
        private const string RELEASE_DATE = "26 Aug 2024";
        private const string FRAMEWORK = "C# .Net Framework 4.8";

        #endregion Constants
        #region Constructor

        public fmAbout()
        {
            InitializeComponent();
            // Appends rather than replaces, so the label keeps its prefix text before the version.
            lbVersion.Text += System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            lbDate.Text += RELEASE_DATE;
            lbFramework.Text += FRAMEWORK;
            llWeb.Text = Properties.Settings.Default.HomeURL;
            llEmail.Text = Properties.Settings.Default.Email;
        }

        #endregion Constructor
        #region Events

        private void bnOK_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void llWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(Properties.Settings.Default.HomeURL);
        }

        private void llEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The mailto: prefix makes the shell hand the settings address to the default mail
            // handler.
            Process.Start("mailto:" + Properties.Settings.Default.Email);
        }

        #endregion Events
    }
}
