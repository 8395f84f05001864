/*
 * Holds the main window's menu, view-mode and device-event handlers. Most menu items open a modal
 * dialog on the shared database and call Refresh when it returns OK, which reloads the patient
 * tree and keeps the focused patient. Switching between the two view modes changes which panels
 * and admin menus are visible, and entering doctor view needs a password. Device reports either
 * open or resume one charge window per device, tracked in devsOnCharging until that window closes,
 * or update the matching action button. Closing the form saves settings and marks the open session
 * finished.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Net.Http;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PowerExt;

namespace PatientControl
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Reads devaddr, timer and temp from a dynamic object, so a missing or unconvertible
		/// member fails at run time. It POSTs a compact JSON body to api/rt at the device address.
		/// For example, timer 30 and temp 37.5 give {"timer":30,"max_temp":37.5}.
		/// </summary>
		private void SendParams(dynamic data)
		{
			string devAddr = (string)data.devaddr;
			int timer = (int)data.timer;
			float temp = (float)data.temp;

			JObject request = new JObject
			{
				{ "timer", timer },
				{ "max_temp", temp },
			};
			APICalling.GetData($"api/rt", devAddr, "POST", request.ToString(Formatting.None));
		}

		/// <summary>
		/// Charging reports go to a charge window for each device. Any other action updates the
		/// action button of the matching real device.
		/// </summary>
		private void ReportProgress(DeviceAction act)
		{
			if (act.Action == PowerExt.Action.charging)
			{
				// Walks adapters, then their parameters, then the reference parameters, to reach
				// each real device. It keeps the first distinct one, or null if the chain yields
				// none.
				acc_RealDevice r_dev =
					(from d in act.device.adapters
					 from p in d.adapter_parameters
					 from dr in p.acc_ref_parameters
					 let r = dr.ref_adapters.real_device
					 select r).Distinct().FirstOrDefault();
				// Keeps one window per device. The key is removed in DevOnCharge_FormClosing, so
				// the next charging report after the window closes opens a new one.
				if (!devsOnCharging.ContainsKey(act.device))
				{
					FDeviceOnCharge charge = new FDeviceOnCharge(r_dev, act.ActionRecord);
					charge.FormClosing += DevOnCharge_FormClosing;
					charge.Show();
					devsOnCharging[act.device] = charge;
				}
				else
				{
					// A report that arrives while the timer is already running changes nothing.
					if (!devsOnCharging[act.device].timer.Enabled)
						// Если зарядка началась снова (после паузы)
						devsOnCharging[act.device].timer.Start();
				}
			}
			// Больше тут ничего не надо, т.к. таймер уже запущен

			else
			{
				// Devices without a button on the form are ignored.
				if (!(ActionElement.Keys.Contains(act.real_device))) return;
				ActionBatton btn = ActionElement[act.real_device];

				// Action and ActionTime are copied in both branches. The info panel is redrawn
				// only when the time changed and the panel is showing this button's patient.
				btn.Action = act.Action;

				// Было изменение состояния:
				if (btn.ActionTime != act.ActionTime && panelData.Tag == btn.Patient)
				{
					btn.ActionTime = act.ActionTime;
					// обновление изображения в справочной информации
					panelData.Action = btn.Action;
					panelData.Tag = btn.Patient;
				}
				else
					btn.ActionTime = act.ActionTime;
			}

		}

		/// <summary>
		/// Stops tracking the device of the closed charge window, so the dictionary holds only
		/// windows that are open.
		/// </summary>
		private void DevOnCharge_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Удалить устройство из отслеживаемых после закрытия окна:
			FDeviceOnCharge frm = sender as FDeviceOnCharge;
			if (devsOnCharging.ContainsKey(frm.Device))
				devsOnCharging.Remove(frm.Device);
		}


		/// <summary>
		/// Keeps a single patients window. The Closed handler resets the field to null, so a later
		/// click creates a new window instead of activating a closed one.
		/// </summary>
		private void mPatients_Click(object sender, EventArgs e)
		{
			if (frmPatients == null)
			{
				frmPatients = new FPatients(_db);
				frmPatients.Show();
				frmPatients.FormClosed += OnFPatientClosed;
			}
			else
			{
				frmPatients.Activate();
			}
		}

		void OnFPatientClosed(Object sender, FormClosedEventArgs e)
		{
			frmPatients = null;
		}


		/// <summary>
		/// Settings are saved first. The session row is updated only when a session id is set (not
		/// -1) and a database is open.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			SaveSettings();

			//ЗАВЕРШЕНИЕ СЕССИИ
			if (session_id != -1 && _db != null)
			{
				_db.ExecuteNonQuery($"UPDATE sessions SET finish_session = NOW(), sessions.active = false WHERE id_session = {session_id}");
			}
		}

		private void mReception_Click(object sender, EventArgs e)
		{
			WizardReception frmReception = new WizardReception(_db);
			if (frmReception.ShowDialog() == DialogResult.OK)
			{
				Refresh();
			}
		}

		private void toolStripMenuItem1_Click(object sender, EventArgs e)
		{
			WizardReception frmReception = new WizardReception(_db);
			if (frmReception.ShowDialog() == DialogResult.OK)
			{
				Refresh();
			}
		}

		/// <summary>
		/// A right click focuses the node under the cursor, so a context menu opened there acts on
		/// that node.
		/// </summary>
		private void treePatient_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right && treePatient.ViewInfo.GetRowInfoByPoint(e.Location) != null)
			{
				DevExpress.XtraTreeList.Nodes.TreeListNode node = treePatient.ViewInfo.GetRowInfoByPoint(e.Location).Node;
				if (node != null)
					treePatient.FocusedNode = node;
				return;
			}
		}

		private void mtNewPatient_Click(object sender, EventArgs e)
		{
			FNewPatient frmNewPatient = new FNewPatient(new Patient(
				new customers(_db)
				{
					IsPerson = true,
				},
				null)
				);
			if (frmNewPatient.ShowDialog() == DialogResult.OK)
			{
				Refresh();
			}
		}

		private void mFlats_Click(object sender, EventArgs e)
		{
			FAddresses frmAddress = new FAddresses(_db);
			frmAddress.ShowDialog();
		}

		private void bRefresh_Click(object sender, EventArgs e)
		{
			Refresh();
		}

		/// <summary>
		/// Remembers the focused patient's ID only in doctor view, reloads through FillData, then
		/// refocuses the node with the same key. It also clears selectedBtnAction.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();

			uint? last_id = null;
			selectedBtnAction = null;

			if (treePatient.FocusedNode != null && mDoctorView.Checked)
				last_id = ((Patient)treePatient.GetDataRecordByNode(treePatient.FocusedNode)).ID;
			FillData();
			treePatient.SetFocusedNode(treePatient.FindNodeByKeyID(last_id));
		}

		/// <summary>
		/// In doctor view, passes the focused patient's customers record to preselect it. Otherwise
		/// it passes null, the same as mFlatSet_Click.
		/// </summary>
		private void mtFlatSet_Click(object sender, EventArgs e)
		{
			Patient customerOnNode = null;

			if (treePatient.FocusedNode != null && mDoctorView.Checked)
			{
				customerOnNode = (Patient)treePatient.GetDataRecordByNode(treePatient.FocusedNode);
			}

			FSetPlace frmSetFlatNo = new FSetPlace(_db, customerOnNode?.Data as customers);

			if (frmSetFlatNo.ShowDialog() == DialogResult.OK)
			{
				Refresh();
			}

		}

		private void mFlatSet_Click(object sender, EventArgs e)
		{
			FSetPlace frmSetFlatNo = new FSetPlace(_db, null);

			if (frmSetFlatNo.ShowDialog() == DialogResult.OK)
			{
				Refresh();
			}
		}

		private void mDevices_Click(object sender, EventArgs e)
		{
			FDevices frmDevices = new FDevices(_db);
			if (frmDevices.ShowDialog() == DialogResult.OK)
			{
				Refresh();

			}
		}
		/// <summary>
		/// Same pattern as the flat setting: the focused patient in doctor view, otherwise null, as
		/// in mDeviceSet_Click.
		/// </summary>
		private void mSetDeviceCur_Click(object sender, EventArgs e)
		{
			Patient customerOnNode = null;

			if (treePatient.FocusedNode != null && mDoctorView.Checked)
			{
				customerOnNode = (Patient)treePatient.GetDataRecordByNode(treePatient.FocusedNode);
			}

			FSetDevice frmSetDev = new FSetDevice(_db, customerOnNode?.Data as customers);

			if (frmSetDev.ShowDialog() == DialogResult.OK)
			{
				Refresh();
			}

		}

		private void mDeviceSet_Click(object sender, EventArgs e)
		{
			FSetDevice frmSetDev = new FSetDevice(_db, null);

			if (frmSetDev.ShowDialog() == DialogResult.OK)
			{
				Refresh();
			}
		}

		private void mAPISettings_Click(object sender, EventArgs e)
		{
			APISettings frmSettings = new APISettings(CurrentSettings.APISetting);
			frmSettings.ShowDialog();
		}


		private void label1_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Only acts when the item becomes checked. It collapses the left panel, hides the admin
		/// menus and leaves doctor view. It then reloads the current user by the stored login and
		/// password, which stays null when there is no database.
		/// </summary>
		private void mMatronView_CheckedChanged(object sender, EventArgs e)
		{
			if (mMatronView.Checked)
			{
				splitContainer1.Panel1Collapsed = true;
				mSettings.Visible = mUsersControl.Visible = mLoadTerms.Visible = mHistory.Visible = false;
				mDoctorView.Checked = false;
				FZoomLevel = 0;
				CZoomScale = 2;

				CurrentDBUser = _db?.QueryInTransaction<users>().FirstOrDefault(u => u.USER_LOGIN == currentDBInfo.lastLogin
					&& u.USER_PASSWORD == currentDBInfo.lastPass);
			}

		}

		/// <summary>
		/// The user is found by password alone. Cancelling, or a missing user or one with role 2,
		/// puts the form back in matron view and hides the admin menus.
		/// </summary>
		private void mDoctorView_CheckedChanged(object sender, EventArgs e)
		{
			if (mDoctorView.Checked)
			{
				var request = _db.QueryInTransaction<users>();
				FPassword frm = new FPassword(null);

				if (frm.ShowDialog() == DialogResult.OK)
				{
					var USER = request.FirstOrDefault(u => u.USER_PASSWORD.Equals(frm.Password));
					if (USER == null || USER.USER_ROLE == 2)
					{
						// Действий нет
						mDoctorView.Checked = false;
						mMatronView.Checked = true;
						mSettings.Visible = mUsersControl.Visible = mLoadTerms.Visible = mHistory.Visible = false;
						return;
					}
					else
					{
						CurrentDBUser = USER;
					}
				}
				else
				{
					// Действий нет
					mDoctorView.Checked = false;
					mMatronView.Checked = true;
					return;
				}

				// Общие для успешной авторизации действия:
				splitContainer1.Panel2Collapsed = true;
				FZoomLevel = 0;
				CZoomScale = 4;
				mMatronView.Checked = false;
				mSettings.Visible = mUsersControl.Visible = mLoadTerms.Visible = mHistory.Visible = true;

				// Выделить первый узел:
				treePatient.FocusedNode = treePatient.Nodes.FirstNode;
				// Calls the focus handler directly, so the first patient's charts are built even
				// when focus did not change.
				treePatient_FocusedNodeChanged(null, new DevExpress.XtraTreeList.FocusedNodeChangedEventArgs(null, treePatient.FocusedNode));
			}
		}

		private void mDoctorView_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Opens the history dialog without the database and without refreshing afterwards.
		/// </summary>
		private void mHistory_Click(object sender, EventArgs e)
		{
			PatientsAndTerms frm = new PatientsAndTerms();

			frm.ShowDialog();
		}

		/// <summary>
		/// Release with no patient preselected. mRelease_Click preselects the focused patient in
		/// doctor view.
		/// </summary>
		private void mbRelease_Click(object sender, EventArgs e)
		{
			FReleasePatient frmReception = new FReleasePatient(_db, null);
			if (frmReception.ShowDialog() == DialogResult.OK)
			{
				Refresh();
			}
		}

		private void mRelease_Click(object sender, EventArgs e)
		{
			Patient customerOnNode = null;

			if (treePatient.FocusedNode != null && mDoctorView.Checked)
			{
				customerOnNode = (Patient)treePatient.GetDataRecordByNode(treePatient.FocusedNode);
			}

			FReleasePatient frmReception = new FReleasePatient(_db, customerOnNode?.Data as customers);
			if (frmReception.ShowDialog() == DialogResult.OK)
			{
				Refresh();
			}
		}

		private void treePatient_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
		{
			// The chart pane is shown only for a Patient whose Data is a customers record. Tree
			// rows of any other kind collapse it.
			Patient persData = treePatient.GetDataRecordByNode(e.Node) as Patient;
			if (persData == null || !(persData.Data is customers))
				splitPatient.Panel2Collapsed = true;
			else
			{
				// Отображение данных на графиках:
				splitPatient.Panel2Collapsed = false;
				// Shows a wait cursor while SetPatientChart builds the charts.
				Cursor = Cursors.WaitCursor;
				SetPatientChart(persData);
				Cursor = Cursors.Default;
			}
		}
	}
}
