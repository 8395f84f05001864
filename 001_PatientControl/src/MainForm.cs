/*
 * Loads patients and active devices from the database into the form. FillData merges patients
 * built from postal addresses with open customer records into the tree's data source, then calls
 * FillLoscuts to rebuild one button per active device. Each button is registered in ActionElement
 * under its real device and wired to hover, leave and click handlers. Those handlers drive the
 * hover and leave timers, keep at most one button checked in selectedBtnAction and copy its action
 * state into panelData. Both fill methods query the shared _db handle, which ClearDbData sets to
 * null.
 */
using DevExpress.XtraTreeList;
using System;
using System.Linq;
using DevExpress.Xpo;
using PowerExt;
using System.Windows.Forms;

namespace PatientControl
{
    public partial class MainForm : Form
    {
        void FillData()
        {
            var patientsByAdr = (from p in _db.QueryInTransaction<acc_PostAdress>()
                                 select new Patient(p)).ToList();
            var patientsByCross = (from p in _db.QueryInTransaction<acc_patient>()
                                   where p.customer        != null
                                       && p.address        == null
                                       && p.end_date       == null
                                       && p.real_device    == null
                                   select p).ToList();
            var patientsTransferCross = (from p in _db.QueryInTransaction<acc_patient>()
                                         where p.customer  != null
                                             && p.address  != null
                                             && p.end_date == null
                                             && p.real_device == null
                                         select p).Distinct();

            // A customer with an open record that has an address counts as a transfer, so all of
            // that customer's open address-less records are dropped. For example, records (C1, no
            // address) and (C1, address A) leave C1 only in the transfer set.
            foreach (var item in patientsTransferCross) patientsByCross.RemoveAll(p => p.customer == item.customer);
            // A customer is added only when no patient already holds the same customer in Data, so
            // an address-based patient suppresses the customer-based one.
            foreach (var item in patientsByCross)   if (!patientsByAdr.Any(p => p.Data == item.customer)) patientsByAdr.Add(new Patient(item.customer));
            foreach (var item in patientsTransferCross)    if (!patientsByAdr.Any(p => p.Data == item.customer)) patientsByAdr.Add(new Patient(item.customer, item.address));
            // Descending order on isPatient puts true entries first.
            treePatient.DataSource = patientsByAdr.Distinct().OrderByDescending(p => p.isPatient).ToList();
            FillLoscuts();
        }
        void FillLoscuts()
        {
            // Panel, map and alarm lists are emptied first (old buttons disposed) so a refill leaves
            // no buttons for devices that have since ended.
            foreach (Control old in DevicesPanel.Controls.Cast<Control>().ToList())
                old.Dispose();
            DevicesPanel.Controls.Clear();
            ActionElement.Clear();
            lock (AlarmButtons)
                AlarmButtons.Clear();
            MaxTermButtons.Clear();
            // Only records that are linked to a real device and not ended get a button.
            var devices = from p in _db.QueryInTransaction<acc_patient>()
                          where p.real_device != null && p.end_date == null
                          select p;
            foreach (var item in devices)
            {
                var btn = new ActionBatton
                {
                    BackColor = CurrentSettings.ActionColor[Action.Clear],
                    FlatStyle = FlatStyle.Flat,
                    Size = new System.Drawing.Size(60, 60),
                    ImageList = imageBtn,
                    ImageAlign = System.Drawing.ContentAlignment.TopLeft,
                    ContextMenuStrip = contextMenuButton,
                    Tag = item,
                    Patient = new Patient(item.customer)
                };
                btn.MouseEnter += Btn_MouseEnter;
                btn.Click += Btn_Click;
                btn.MouseLeave += Btn_MouseLeave;
                // The map is keyed by real device, so a second open record for the same device
                // replaces the earlier entry.
                MainForm.ActionElement[item.real_device] = btn;
                // FirstScan runs after the button is registered in ActionElement and before it
                // joins the panel.
                btn.FirstScan();
                DevicesPanel.Controls.Add(btn);
            }

        }

        private void Btn_MouseEnter(object sender, EventArgs e)
        {
            // Entering a button cancels a pending leave and restarts hover timing. The timer's Tag
            // records which button is hovered.
            leaveTimer.Stop();
            hoverTimer.Start();
            hoverTimer.Tag = (ActionBatton)sender;
        }

        private void Btn_MouseLeave(object sender, EventArgs e)
        {
            hoverTimer.Stop();
            // Clearing Tag stops the hover timer from pointing at the button just left.
            hoverTimer.Tag = null;
            leaveTimer.Start();
        }

        void Btn_Click(object sender, EventArgs e)
        {
            // Stopping the hover timer keeps a click from also being treated as a hover.
            hoverTimer.Stop();
            ActionBatton aB = (ActionBatton)sender;
            // Clicking the selected button again unchecks it and clears the selection, leaving
            // panelData with its last values.
            if (aB == selectedBtnAction)
            {
                aB.Checked = false;
                selectedBtnAction = null;
            }
            else
            {
                // The previous button is unchecked first, so only one button stays checked.
                if (selectedBtnAction != null) selectedBtnAction.Checked = false;
                selectedBtnAction = aB;
                aB.Checked = true;
                panelData.ActionTime = aB.ActionTime;
                panelData.Action = aB.Action;
                panelData.Tag = aB.Patient;
            }
        }

        private void Btn_MouseHover(object sender, EventArgs e)
        {
        }

        private PatientExt ConnectToDB(MSSQLDrvDotNet.DBInfo selectedDB)
        {
            // Each call creates a new PatientExt for the chosen database.
            return new PatientExt(selectedDB);
        }

        private void ClearDbData()
        {
            _db = null;
        }
    }
}
