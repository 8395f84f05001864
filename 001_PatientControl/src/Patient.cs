/*
 * Wraps either a patient record (customers) or a postal address (acc_PostAdress) in one Patient
 * object, so both kinds can be listed and edited through the same members. ParentID links a
 * patient to the address passed in, and an address to its own parent address. Name-like properties
 * read and write through Data, and the fields that exist only for patients yield empty strings for
 * addresses. For a patient, the constructor loads the linked reception, place and device records,
 * and SendParams pushes a timer and a temperature limit to that device through the HTTP API.
 * MainForm's static fields hold state shared across the form.
 */
using DevExpress.Xpo;
using MSSQLDrvDotNet;
using Newtonsoft.Json.Linq;
using PatientControl.Properties;
using PowerExt;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static PowerExt.ConnectionHelper;
using static PowerExt.Extention;
using System.Data;

namespace PatientControl
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Shared data context for the form; it is null until something assigns it.
        /// </summary>
        internal static PatientExt _db = null;

        private static users currentDBUser = null;

        internal static Dictionary<devices, DateTime> inActions = new Dictionary<devices, DateTime>();
        internal static Dictionary<acc_RealDevice, ActionBatton> ActionElement = new Dictionary<acc_RealDevice, ActionBatton>();

        //Color button if alarm device
        internal static List<ActionBatton> AlarmButtons = new List<ActionBatton>();

        //Color button if temperature max attain
        internal static List<ActionBatton> MaxTermButtons = new List<ActionBatton>();
    }

    class Patient
    {
        public uint ID { get; private set; } = 0;
        public acc_patient Reception { get; set; }
        public acc_patient Place { get; set; }
        public uint? ParentID { get; private set; } = null;
        /// <summary>
        /// Chooses which type Data holds. Every accessor casts by this flag, so Data must stay the
        /// type that the constructor matched to it.
        /// </summary>
        public bool isPatient { get; private set; } = false;

        /// <summary>
        /// Объект базы данных пациент или адрес
        /// </summary>
        public object Data = null;

        public string Name
        {
            get { return isPatient ? (Data as customers).Name : (Data as acc_PostAdress).Name; }
            set
            {
                if (isPatient)
                    (Data as customers).Name = value;
                else
                    (Data as acc_PostAdress).Name = value;
            }
        }
        public string Surname
        {
            // Address objects have no surname: the getter returns an empty string and the setter
            // ignores the value.
            get { return isPatient ? (Data as customers).Surname : ""; }
            set
            {
                if (isPatient)
                    (Data as customers).Surname = value;
            }
        }
        public string Patronymic
        {
            get { return isPatient ? (Data as customers).Patronymic : ""; }
            set
            {
                if (isPatient)
                    (Data as customers).Patronymic = value;
            }
        }
        public string Code
        {
            get { return isPatient ? (Data as customers).Code : ""; }
            set
            {
                if (isPatient)
                    (Data as customers).Code = value;
            }
        }

        /// <summary>
        /// Patients show their FullName and addresses show their Name.
        /// </summary>
        public string DataString
        {
            get { return isPatient ? (Data as customers).FullName : (Data as acc_PostAdress).Name; }
        }

        /// <summary>
        /// Устройство, связанное с пациентом
        /// </summary>
        public acc_patient Device { get; set; } = null;
        public string DeviceName
        {
            // Joins the inventory number and the device name with " - ", so "A12" and "Sensor"
            // give "A12 - Sensor". It is empty when no device is linked.
            get { return Device == null ? "" : Device.real_device.INVENT_NUM + " - " + Device.real_device.Name; }
        }

        public string PlaceName
        {
            get { return Place == null ? "" : Place.address.FullStringAddress; }
        }

        public Patient(acc_PostAdress adr)
        {
            isPatient = false;
            Data = adr;
            ParentID = (uint?)adr.ParentID;
            ID = (uint)adr.Id_PostAdress;
        }

        public Patient(customers pat, acc_PostAdress adr = null)
        {
            isPatient = true;
            Data = pat;


            // A null or false IsPerson is set to true and flushed at once, so building a Patient
            // from a customer can write to the database.
            if (!(pat.IsPerson.HasValue && pat.IsPerson.Value))
            {
                pat.IsPerson = true;
                pat.Session.FlushChanges();
            }

            ParentID = (uint?)adr?.Id_PostAdress;
            // Customer IDs are scaled by 10000, so CustomerID 7 gives 70000. Address objects keep
            // their raw Id_PostAdress.
            ID = (uint)pat.CustomerID * 10000;
            // Reception, place and device are looked up again each time a Patient is built.
            Reception = pat.PatientsReception();
            Place = pat.PatientsPlaces();
            Device = pat.PatientsDevice();
        }

        internal bool Save(out string error)
        {
            error = null;
            // Address objects are neither validated nor saved here, and the call reports success.
            if (Data is acc_PostAdress)
            {
                return true;
            }
            else
            {
                // Surname and name are required, but patronymic may be empty. On failure, error
                // holds the message and nothing is saved.
                if (string.IsNullOrEmpty(Surname) || string.IsNullOrEmpty(Name))
                {
                    error = "Заполните все поля пациента";
                    return false;
                }
                (Data as customers).Surname = Surname;
                (Data as customers).Name = Name;
                (Data as customers).Patronymic = Patronymic;

                (Data as customers).Save();
                return true;
            }
        }

        /// <summary>
        /// Returns false when no device is linked, the device has no code, or the API returns null,
        /// and true otherwise.
        /// </summary>
        public bool SendParams(int timer, float temp = 0)
        {
            if (Device?.real_device == null)
                return false;

            // A temp of 0 means "use the device's stored limit". The original device record is
            // reloaded so DEVICE_DATA is current, then properties.max_temp is read, falling back
            // to 38 when that path is missing.
            if (temp == 0)
            {
                Device.real_device.OriginalDev.Reload();
               JObject data = JObject.Parse(Device.real_device.OriginalDev.DEVICE_DATA);
                temp = data["properties"]?["max_temp"]?.Value<float>() ?? 38;
            }

            // Produces a compact body such as {"timer":30,"max_temp":38.0}.
            JObject param = new JObject
            {
                { "timer",  timer },
                { "max_temp",  temp }
            };

            if (string.IsNullOrEmpty(Device?.real_device?.code))
            {
                return false;
            }
            // Posts to api/rt, addressed by the device code. Only a null response counts as
            // failure, and any returned text is success.
            string res = APICalling.GetData("api/rt", Device.real_device.code, "POST", param.ToString(Newtonsoft.Json.Formatting.None));
            if (res == null)
                return false;

            return true;
        }
    }

    class LoscutsDevices<T> : List<T> where T: List<acc_patient>
    {
        private int column_count;
        public LoscutsDevices(int col_count = 10)
        {
            column_count = col_count;
        }

        public new void Add(acc_patient item)
        {

        }
    }
}
