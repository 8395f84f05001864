/*
 * Edits one customers record in a dialog. The constructor copies the record's fields into the
 * controls, showing nulls as empty text or unchecked. The two pickers keep their choice in fields
 * until OK. Only bOk_Click writes back to the customer, so closing another way leaves the record
 * as it was.
 */
using System;
using System.Windows.Forms;

namespace PowerExt.References.Forms
{
    /// <summary>
    /// Диалог редактирования заказчика. ОКОНХ и форма собственности выбираются из своих
    /// справочников в режиме выбора. По кнопке ОК значения переносятся в заказчика.
    /// </summary>
    public partial class FCustomer : Form
    {
        /// <summary>
        /// The record being edited. Its Session must be a dbPowerExtDataContext, or the cast in the
        /// picker buttons throws InvalidCastException.
        /// </summary>
        private customers customer;
        /// <summary>
        /// Pending choices are kept apart from the customer, so cancelling drops them; bOk_Click
        /// copies them across.
        /// </summary>
        private okonh selOkonh;
        private property selProperty;

        public FCustomer(customers Customer)
        {
            InitializeComponent();
            customer = Customer;
            tbCode.Text = customer.Code ?? "";
            cbPerson.Checked = customer.IsPerson ?? false;
            tbSurname.Text = customer.Surname ?? "";
            tbName.Text = customer.Name ?? "";
            tbPatronymic.Text = customer.Patronymic ?? "";
            tbINN.Text = customer.INN ?? "";
            tbContacts.Text = customer.contacts ?? "";
            tbContract.Text = customer.contract_number ?? "";
            SetOkonh(customer.okonh);
            SetProperty(customer.Property);
            // Called directly because setting Checked to a value it already has raises no event,
            // which would leave the two boxes in their designer state.
            cbPerson_CheckedChanged(null, EventArgs.Empty);
        }

        private void SetOkonh(okonh value)
        {
            selOkonh = value;
            tbOkonh.Text = value == null ? "" : value.FullName;
        }

        private void SetProperty(property value)
        {
            selProperty = value;
            tbProperty.Text = value == null ? "" : value.FullName;
        }

        private void cbPerson_CheckedChanged(object sender, EventArgs e)
        {
            // Фамилия и отчество есть только у физического лица.
            tbSurname.Enabled = tbPatronymic.Enabled = cbPerson.Checked;
        }

        private void bOkonh_Click(object sender, EventArgs e)
        {
            XPTable<okonh> list = ((dbPowerExtDataContext)customer.Session).okonh;
            // Opens the list with the current Id, or 0 when nothing is chosen. Only OK replaces
            // the choice, and a selected item of another type becomes null and clears it.
            if (list.Show(this, true, selOkonh == null ? 0 : selOkonh.Id) == DialogResult.OK)
                SetOkonh(list.SelectedItem as okonh);
        }

        private void bProperty_Click(object sender, EventArgs e)
        {
            XPTable<property> list = ((dbPowerExtDataContext)customer.Session).property;
            if (list.Show(this, true, selProperty == null ? 0 : selProperty.Id) == DialogResult.OK)
                SetProperty(list.SelectedItem as property);
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            customer.Code = tbCode.Text.Trim();
            customer.IsPerson = cbPerson.Checked;
            // For a non-person, surname and patronymic are stored as null, so text left in the
            // disabled boxes is not saved. Other fields store trimmed text, so an empty box gives
            // an empty string.
            customer.Surname = cbPerson.Checked ? tbSurname.Text.Trim() : null;
            customer.Name = tbName.Text.Trim();
            customer.Patronymic = cbPerson.Checked ? tbPatronymic.Text.Trim() : null;
            customer.INN = tbINN.Text.Trim();
            customer.okonh = selOkonh;
            customer.Property = selProperty;
            customer.contacts = tbContacts.Text.Trim();
            customer.contract_number = tbContract.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
