/*
 * Lets the user pick a key file, reads it whole, and sends its bytes through a TransferForm to a
 * device at either a fixed USB address or a typed custom address. Dialog and message texts come
 * from one ResourceManager in the current UI culture. The form closes after UploadKey returns. A
 * failure leaves the form open and produces a message box and a log entry.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using GARRALIA.SharedClasses;
using System.Resources;

namespace UltraWave_Suite.Device
{
    public partial class frmKeyUpload : Form
    {
        /// <summary>
        /// Looks up the localized dialog title and message texts by key in the DeviceStrings
        /// resources of this assembly.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Device.DeviceStrings", System.Reflection.Assembly.GetExecutingAssembly());

        public frmKeyUpload()
        {
            InitializeComponent();
        }

        private void btn_UploadKey_Click(object sender, EventArgs e)
        {
            byte[] key = new byte[0];
            string ipaddress;

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = _ResManager.GetString("String55", Base_Classes.BLShared.CurrentUICulture);
            // Only files with the .garralia270key extension are listed.
            dialog.Filter = "GARRALIA270 Key Files|*.garralia270key";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try 
                {
                // The whole file is read into key in one ReadBytes call, using the stream length
                // cast to int.
                using (BinaryReader _reader = new BinaryReader(File.Open(dialog.FileName, FileMode.Open, FileAccess.Read)))
                {
                    int _lenght = (int)_reader.BaseStream.Length;
                    key = _reader.ReadBytes(_lenght);
                }

                // Files under 120 bytes are rejected. The thrown exception reaches the outer
                // handler, which shows it after the String57 text; literal \n sequences in the
                // resource text are first turned into line breaks.
                if (key.Length < 120)
                {
                    throw new Exception(_ResManager.GetString("String56", Base_Classes.BLShared.CurrentUICulture).Replace(@"\n", "\n"));
                }

                    if (btn_USB.Checked)
                    {
                        // With the USB option the address text box is ignored and this fixed
                        // address is used.
                        ipaddress = "192.168.210.1";
                    }
                    else // use custom address
                    {
                        #region validate ip address
                        try
                        {
                            string[] numbers = txt_UploadIP.Text.Split('.');
                            if (numbers.Length == 4)
                            {
                                int position = 1;
                                foreach (string number in numbers)
                                {
                                    if (Convert.ToByte(number) >= 255)
                                    {
                                        throw new Exceptions.ParseException(string.Format(_ResManager.GetString("String36", Base_Classes.BLShared.CurrentUICulture), position));
                                    }
                                    position++;
                                }
                            }
                            else
                            {
                                throw new Exceptions.ParseException(_ResManager.GetString("String37", Base_Classes.BLShared.CurrentUICulture));
                            }
                        }
                        catch (Exceptions.ParseException ex)
                        {
                            MessageBox.Show(_ResManager.GetString("String38", Base_Classes.BLShared.CurrentUICulture) + ex.Message, _ResManager.GetString("String39", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Log.Instance.LogMsg("No correct IP address: " + ex.Message, Log.Level.Error);
                            // Returning here leaves the form open so the address can be corrected.
                            return;
                        }
                        catch (FormatException ex)
                        {
                            // An empty or non-numeric part, as in 10..0.1, lands here. A part
                            // above 255 makes Convert.ToByte overflow and reaches the outer
                            // handler instead.
                            MessageBox.Show(_ResManager.GetString("String40", Base_Classes.BLShared.CurrentUICulture) + ex.Message, _ResManager.GetString("String39", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Log.Instance.LogMsg("No correct IP address: " + ex.Message, Log.Level.Error);
                            return;
                        }
                        #endregion

                        // The address is used exactly as typed once it passes the checks above.
                        ipaddress = txt_UploadIP.Text;
                    }

                    Synchronisation.TransferForm form = new Synchronisation.TransferForm(ipaddress, true, null, null, null);
                    form.UploadKey(key);

                    // Reached only if UploadKey returns without throwing.
                    this.Close();
                }
                catch (Exception exD)
                {
                    // File read, key size and upload errors all end here, and the form stays open.
                    MessageBox.Show(_ResManager.GetString("String57", Base_Classes.BLShared.CurrentUICulture) + exD.Message);
                    Log.Instance.LogMsg("Error uploading key: " + exD.Message, Log.Level.Error);
                }
            }
        }

        private void Close_btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
