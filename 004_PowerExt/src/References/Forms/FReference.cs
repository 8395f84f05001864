using System;
using System.Linq;
using System.Windows.Forms;

namespace PowerExt.References.Forms
{
    /// <summary>
    /// Диалог редактирования элемента или группы справочника: код, наименование, а для улиц и тип.
    /// Изменения переносятся в элемент только по кнопке ОК; сохраняет их вызывающий (IReference.Edit).
    /// </summary>
    public partial class FReference : Form
    {
        private IReference item;

        public FReference(IReference Item)
        {
            InitializeComponent();
            item = Item;
            tbCode.Text = item.Code ?? "";
            tbName.Text = item.Name ?? "";
            streets street = item as streets;
            lType.Visible = cbType.Visible = street != null;
            if (street != null)
            {
                cbType.Items.AddRange(Enum.GetValues(typeof(streets.EStreetType)).Cast<object>().ToArray());
                cbType.SelectedItem = (streets.EStreetType)(street.Type ?? 0);
            }
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            item.Code = tbCode.Text.Trim();
            item.Name = tbName.Text.Trim();
            if (item is streets && cbType.SelectedItem != null)
                ((streets)item).Type = (short)(streets.EStreetType)cbType.SelectedItem;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
