/*
 * Shows a window that opens the reference lists of a logged-on StorageNetExt, with one button per
 * list and this form as their owner. The last button opens the okonh list with a second argument
 * of true and shows the chosen item in a label.
 */
using System;
using System.Windows.Forms;
using PowerExt;
using PowerExt.References;

namespace PowerExtExample
{
    /// <summary>
    /// Открывает справочники базы, к которой выполнен вход.
    /// </summary>
    public partial class MainForm : Form
    {
        private StorageNetExt storage;

        public MainForm(StorageNetExt Storage, string DBName)
        {
            InitializeComponent();
            storage = Storage;
            // Storage must not be null, because the title reads its User.
            Text = "Справочники: " + DBName + " (" + storage.User + ")";
        }

        private void bStreets_Click(object sender, EventArgs e) { storage.Streets.Show(this); }
        private void bOkonh_Click(object sender, EventArgs e) { storage.okonh.Show(this); }
        private void bProperties_Click(object sender, EventArgs e) { storage.Properties.Show(this); }
        private void bCustomers_Click(object sender, EventArgs e) { storage.Customers.Show(this); }
        private void bDeviceTypes_Click(object sender, EventArgs e) { storage.DeviceTypes.Show(this); }

        private void bSelect_Click(object sender, EventArgs e)
        {
            IReferenceList list = storage.okonh;
            // The label changes only when Show returns OK; otherwise it keeps its previous text.
            if (list.Show(this, true) == DialogResult.OK)
                lSelected.Text = "Выбрано: " + list.SelectedItem.Code + " " + list.SelectedItem.FullName;
        }
    }
}
