/*
 * Edits one financial register record. On Load the control fills the linked-account lookup and
 * binds Item to the editors; the host then calls ValidateData and SaveData to check required
 * fields and add or update the record through the repository, and RefreshData to redraw bound
 * values. LoadData must run before Load, because binding happens only there.
 */
namespace dorvaRel.UI.ERP.OperacjeFinansowe
{
	using dorvaRel.ORM;
	using dorvaRel.ORM.Helpers;
	using dorvaRel.ORM.Models.OperacjeFinansowe;
	using System;
	using System.Windows.Forms;

	public partial class XtraUserControlRejestrFinansowyDetails : MyXtraUserControl
	{
		public XtraUserControlRejestrFinansowyDetails()
		{
			InitializeComponent();
			// A fresh item starts out new, so SaveData adds it unless LoadData replaces it.
			Item = new RejestrFinansowyDetails();
		}
		public RejestrFinansowyDetails Item { get; private set; }
		private void XtraUserControlRejestrFinansowyDetails_Load(object sender, EventArgs e)
		{
			if (!dorvaRelUI.IsDesignMode)
			{
				FillSlowniki();

				// A LoadData call after this point leaves the editors bound to the earlier object.
				this.bindingSourceRejestrFinansowyDetails.DataSource = Item;
				InitControls();
			}
		}
		public override void SetReadOnly(bool readOnly)
		{
			this.layoutControlMain.OptionsView.IsReadOnly = readOnly ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
		}
		private void InitControls()
		{
			SetConstraints();
			SetDefaults();
		}
		private void SetConstraints()
		{
			textEditKod.Properties.MaxLength = 8;
			textEditNazwa.Properties.MaxLength = 64;
			textEditNumer.Properties.MaxLength = 64;
		}
		private void SetDefaults()
		{
			if (Item.IsNew)
			{
			}
		}
		private void FillSlowniki()
		{
			// The lookup shows Wartosc and writes the chosen Id into ImportAccountId.
			this.lookUpEditImportAccountId.Properties.DataSource = dorvaRelRepository.Instance.Slowniki.GetAccountsList().MakeNullable("(Nieokreślony)");
			this.lookUpEditImportAccountId.Properties.DisplayMember = "Wartosc";
			this.lookUpEditImportAccountId.Properties.ValueMember = "Id";
		}
		public void LoadData(RejestrFinansowyDetails rf)
		{
			this.Item = rf;
		}

		public void RefreshData()
		{
			this.bindingSourceRejestrFinansowyDetails.ResetCurrentItem();
		}

		public bool ValidateData()
		{
			// Each check that follows sets its own error and keeps going, so the type and the code
			// can both be flagged at once.
			bool result = this.Validate();

			// A null EditValue, meaning no type is chosen, fails this check.
			if (!(radioGroupTypRejestru.EditValue is string))
			{
				result = false;
				dxErrorProvider1.SetError(radioGroupTypRejestru, "Wybierz typ rejestru finansowego.");
			}
			if (string.IsNullOrEmpty(textEditKod.EditValue as string))
			{
				result = false;
				dxErrorProvider1.SetError(textEditKod, "Podaj kod rejestru finansowego.");
			}

			return result;
		}

		public bool SaveData()
		{
			if (this.ValidateData())
			{
				if (Item.IsNew)
				{
					dorvaRelRepository.Instance.OperacjeFinansowe.AddRejestrFinansowy(Item);
				}
				else
				{
					dorvaRelRepository.Instance.OperacjeFinansowe.UpdateRejestrFinansowy(Item);
				}

				return true;
			}
			return false;
		}

		private void radioGroupTypRejestru_EditValueChanged(object sender, EventArgs e)
		{
			// Only "BANK" shows the linked account row; "KASA" or null hides it.
			if ((radioGroupTypRejestru.EditValue as string ?? "") == "BANK")
			{
				this.layoutControlItemImportAccountId.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
			}
			else
			{
				this.layoutControlItemImportAccountId.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			}
		}
	}
}
