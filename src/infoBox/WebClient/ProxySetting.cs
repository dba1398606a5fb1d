/*
 * Dialog that edits the main window's proxy address, mode, credential type and default-proxy flag.
 * The constructor fills the controls from the main window's getters. Edits in the address box or
 * the two combo boxes set frmChanged. Save writes the settings back through KonfigSave and
 * restarts the application, but only if something changed and the user confirms.
 */
using System;
using System.Windows.Forms;
using infoBoxWebClient;



namespace BRANELOR.infoBox.WebClient
{
    public partial class ProxySetting : Form
    {

        /// <summary>
        /// The main window whose proxy settings the dialog shows and saves; any other Form throws
        /// InvalidCastException in the constructor.
        /// </summary>
        private frmInfoBoxWebClient form;

        bool frmChanged = false;

        public ProxySetting( Form f)
        {
            InitializeComponent();

            form = (frmInfoBoxWebClient)f;

            comboBoxModus.DataSource = form.getModeList();
            comboBoxType.DataSource = form.getTypeList();

            if (form.DefaultProxy())
                checkBoxDefaultProxy.CheckState = CheckState.Checked;

            // Setting Text here raises TextChanged, which is already wired, so frmChanged becomes
            // true whenever a non-empty address is loaded. The combo boxes do not mark a change
            // here, because SelectionChangeCommitted only follows picks made by the user.
            textBoxProxyAdress.Text = form.ProxyAdress();
            comboBoxModus.SelectedItem = form.ProxyModus();
            comboBoxType.SelectedItem  = form.ProxyType();

            
        }


        private bool defaultPrxyBool()
        {
            if (checkBoxDefaultProxy.CheckState == CheckState.Checked)
                return true;
            else
                return false;
        }

       
        private void btnPrxyAbbr_Click(object sender, EventArgs e)
        {
            Dispose(true);
        }

        private void btnPrxySave_Click(object sender, EventArgs e)
        {

            String pAdress = textBoxProxyAdress.Text;

            // Toggling the checkbox counts as a change even though it sets no flag. With no
            // change, the click does nothing and the dialog stays open.
            if (frmChanged || form.DefaultProxy() != defaultPrxyBool() )
            {
                DialogResult dr = MessageBox.Show
                ("Achtung ! Sobald Sie die Proxy-Einstellungen verändern, muss das Programm neugestartet werden. Änderung sichern und das Programm neustarten ?",
                "Speichern...", MessageBoxButtons.YesNo);


                if (dr == DialogResult.Yes)
                {
                    if (!String.IsNullOrEmpty(pAdress))
                    {
                        if (!pAdress.StartsWith("http://"))
                            pAdress = "http://" + pAdress;
                    }

                    form.KonfigSave(pAdress, (String)comboBoxModus.SelectedItem, (String)comboBoxType.SelectedItem, defaultPrxyBool());
                    form.Logging("################ Programmende ##########################################");
                    // As the prompt says, changed settings need a restart, so the program logs its
                    // end and restarts right after saving.
                    Application.Restart();
                }
                else
                    Dispose(true);
            }

        }



        private void textBoxProxyAdress_TextChanged(object sender, EventArgs e)
        { 
            frmChanged = true;
        }

        private void comboBoxModus_SelectionChangeCommitted(object sender, EventArgs e)
        {
            frmChanged = true;
        }

        private void comboBoxType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            frmChanged = true;

        }

       
    }
}
