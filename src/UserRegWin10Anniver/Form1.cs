/*
 * On load, reads the per-user State flags through RegistryUtil with the CURRENT_USER key type,
 * passing Owner, Serial and Install as the default argument, adds the Regist flag, writes the
 * result back as an int and shows a short message. Any exception is shown in a message box, and
 * the form closes in both cases.
 */
using System;
using System.Windows.Forms;

namespace UserRegWin10Anniver
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                RegistryUtil regist = new RegistryUtil("Software\\Calvovia\\SignSet");
                if (null != regist)
                {
                    RegistUser.ActivateSerial.RegistFlags eFlags = (RegistUser.ActivateSerial.RegistFlags)regist.GetRegistryValue(RegistryUtil.KeyType.CURRENT_USER, "State", RegistUser.ActivateSerial.RegistFlags.Owner | RegistUser.ActivateSerial.RegistFlags.Serial | RegistUser.ActivateSerial.RegistFlags.Install);
                    // Bitwise OR keeps every flag already set, so running this twice stores the
                    // same value.
                    eFlags = eFlags | RegistUser.ActivateSerial.RegistFlags.Regist;
                    regist.SetRegistryValue(RegistryUtil.KeyType.CURRENT_USER, "State", (int)eFlags);
                    MessageBox.Show("完了");
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }

            this.Close();
        }
    }
}
