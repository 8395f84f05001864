/*
 * Shows a two-level history: the upper grid lists either persons who have a reception, newest
 * reception first, or thermometers, and the lower grid shows the history of the current upper row.
 * The radio button's change and the upper grid's selection change call back into FillList and
 * FillHistory, and FillList always ends with FillHistory. The keys list holds the entity behind
 * each upper row in row order, so a row index maps straight to its object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using PowerExt;

namespace PatientControl
{
    /// <summary>
    /// История: пациенты с датами приёма/выписки и их термометры, или термометры и их пациенты.
    /// </summary>
    partial class PatientsAndTerms : Form
    {
        /// <summary>
        /// keys[i] is the customers or acc_RealDevice shown in upper row i.
        /// </summary>
        List<object> keys = new List<object>();

        public PatientsAndTerms()
        {
            InitializeComponent();
            FillList();
        }

        internal void FillList()
        {
            var db = MainForm._db;
            if (rbPatients.Checked)
            {
                var list = db.QueryInTransaction<customers>().Where(c => c.IsPerson == true).ToList()
                    .Select(c => new { c, r = c.LastReception() }).Where(x => x.r != null).OrderByDescending(x => x.r.begin_date).ToList();
                // Set before DataSource, since a new DataSource can change the selection and
                // FillHistory then indexes keys by row.
                keys = list.Select(x => (object)x.c).ToList();
                dgvList.DataSource = list.Select(x => new { Пациент = x.c.FullName, Принят = x.r.begin_date, Выписан = x.r.end_date }).ToList();
            }
            else
            {
                var list = db.QueryInTransaction<acc_RealDevice>().Termometers().ToList();
                keys = list.Cast<object>().ToList();
                dgvList.DataSource = list.Select(r => new { Термометр = $"{r.INVENT_NUM} - {r.Name}", Код = r.code, Выдан = r.PatientsDevices().FirstOrDefault()?.customer.FullName }).ToList();
            }
            FillHistory();
        }

        internal void FillHistory()
        {
            // No current row, as with an empty list, gives a null key and clears the lower grid.
            var key = dgvList.CurrentRow == null ? null : keys[dgvList.CurrentRow.Index];
            if (key is customers cust)
                dgvHistory.DataSource = cust.PatientsDevices().ToList().Select(p => new { Термометр = $"{p.real_device.INVENT_NUM} - {p.real_device.Name}", Выдан = p.begin_date, Возвращён = p.end_date }).ToList();
            else if (key is acc_RealDevice real)
                dgvHistory.DataSource = real.PatientsAllDevices().OrderByDescending(p => p.begin_date).Select(p => new { Пациент = p.customer.FullName, Выдан = p.begin_date, Возвращён = p.end_date }).ToList();
            else
                dgvHistory.DataSource = null;
        }

        void rbPatients_CheckedChanged(object sender, EventArgs e) => FillList();

        void dgvList_SelectionChanged(object sender, EventArgs e) => FillHistory();
    }
}
