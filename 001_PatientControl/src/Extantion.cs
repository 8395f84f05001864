/*
 * Extension methods that look up acc_patient assignment rows and device readings, mostly through
 * the session of the object passed in, taken as a PatientExt, and in a few places through
 * MainForm._db. Rows are told apart by which links are set: reception rows have neither address
 * nor real_device, place rows have an address but no device, and device rows have a real_device.
 * Device readers take the newest records of a device's first adapter and pull parameter values
 * from them, adding a temperature offset to Temp. Customer period queries gather records across
 * device assignments and feed the temperature, button and reaction series. JSON helpers read and
 * rewrite DEVICE_DATA keys such as silent, properties and def_max_temp_offset.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using System.Xml;
using DevExpress.Xpo;
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;

namespace PatientControl
{
    static class Extantion
    {
        /// <summary>
        /// Joins the given customers with open reception rows queried from MainForm._db rather than
        /// from each customer's own session, so a customer with several open reception rows yields
        /// each of them.
        /// </summary>
        internal static IEnumerable<acc_patient> PatientsReception(this IEnumerable<PowerExt.customers> customers) => from c in customers join p in MainForm._db?.QueryInTransaction<acc_patient>().Where(p => p.customer != null && p.address == null && p.real_device == null && p.end_date == null) on c.CustomerID equals p.customer.CustomerID select p;

        internal static acc_patient PatientsReception(this PowerExt.customers customer, DateTime? end_date = null)
        {
            if (customer == null)
                return null;

            var _db = customer.Session as PatientExt;
            // The end_date filter has two modes: null matches only open rows, while a date matches
            // only rows whose end date equals it exactly; Take(1) limits the query to the first
            // match.
            return _db?.QueryInTransaction<acc_patient>().Where(p => p.customer == customer && p.address == null && p.real_device == null && ((end_date == null && p.end_date == null) || p.end_date == end_date)).Take(1).FirstOrDefault();
        }

        internal static acc_patient LastReception(this PowerExt.customers customer)
        {
            if (customer == null)
                return null;

            var _db = customer.Session as PatientExt;
            // Unlike PatientsReception this ignores end_date, so a closed reception is returned if
            // it began last.
            return _db?.QueryInTransaction<acc_patient>().Where(p => p.customer == customer && p.address == null && p.real_device == null).OrderByDescending(c => c.begin_date).Take(1).FirstOrDefault();
        }

        internal static acc_patient PatientsPlaces(this PowerExt.customers customer, DateTime? end_date = null)
        {
            if (customer == null)
                return null;

            var _db = customer.Session as PatientExt;
            // Same end_date rule as PatientsReception, but for place rows, which have an address
            // and no device.
            return _db?.QueryInTransaction<acc_patient>().Where(p => p.customer == customer && p.address != null && p.real_device == null && ((end_date == null && p.end_date == null) || p.end_date == end_date)).FirstOrDefault();
        }

        internal static IQueryable<acc_patient> PatientsDevices(this PowerExt.customers customer, DateTime? end_date = null)
        {
            if (customer == null)
                return null;

            var _db = customer.Session as PatientExt;
            // Returns every device assignment of the customer, open or closed, oldest first;
            // callers such as LastPeriodRecs filter the result further.
            return _db?.QueryInTransaction<acc_patient>().Where(p => p.customer == customer && p.real_device != null).OrderBy(p => p.begin_date);
        }

        internal static acc_patient PatientsDevice(this PowerExt.customers customer)
        {
            if (customer == null)
                return null;

            var _db = customer.Session as PatientExt;
            // Of the customer's open device assignments, the one that began most recently wins.
            return _db?.QueryInTransaction<acc_patient>().Where(p => p.customer == customer && p.real_device != null && p.end_date == null).OrderByDescending(p => p.begin_date).FirstOrDefault();
        }

        /// <summary>
        /// A null address yields an empty list instead of null, so callers can enumerate the result
        /// directly; newest assignments come first.
        /// </summary>
        internal static IEnumerable<acc_patient> PatientsPlaces(this PowerExt.acc_PostAdress address, DateTime? end_date = null)
            => address == null ? new List<acc_patient>() : (address.Session as PatientExt).QueryInTransaction<acc_patient>().
                Where(p => p.address == address && p.real_device == null && ((end_date == null && p.end_date == null) || p.end_date == end_date)).OrderByDescending(p => p.begin_date);

        internal static IEnumerable<acc_patient> PatientsDevices(this PowerExt.acc_RealDevice real, DateTime? end_date = null)
            => real == null ? new List<acc_patient>() : (real.Session as PatientExt)
            .QueryInTransaction<acc_patient>().Where(p => p.real_device == real && ((end_date == null && p.end_date == null) || p.end_date <= end_date)).OrderByDescending(p => p.begin_date);

        internal static IEnumerable<acc_patient> PatientsAllDevices(this PowerExt.acc_RealDevice real)
            => real == null ? new List<acc_patient>() : (real.Session as PatientExt).QueryInTransaction<acc_patient>().Where(p => p.real_device == real);

        internal static IQueryable<PowerExt.acc_RealDevice> Termometers(this IQueryable<PowerExt.acc_RealDevice> real)
         => real.Where(r => r.DeviceType != null && new string[] { "{0341FD43-5FB0-44AF-905A-BD736CF17F50}" }.Contains(r.DeviceType.Type_Guid));

        internal static IQueryable<PowerExt.acc_RealDevice> FreeTermometers(this IQueryable<PowerExt.acc_RealDevice> real)
            => real.Termometers().Except(from p in MainForm._db?.QueryInTransaction<acc_patient>().Where(p => p.real_device != null && p.end_date == null) select p.real_device);

        internal static Dictionary<EParameter, double> LastPatientParams(this PowerExt.acc_RealDevice real)
        {
            if (real == null)
                return null;

            if (real.OriginalDev == null)
            {
                // When OriginalDev is not yet linked, the first distinct device reached through
                // the adapters' parameters is taken, then saved and flushed so later calls skip
                // this lookup.
                var dev = real.acc_ref_adapterss.SelectMany(a => a.acc_ref_parameters).Select(p => p.adapter_parameters.ADAPTER.devices).Distinct().FirstOrDefault();
                if (dev != null)
                {
                    real.OriginalDev = dev;
                    real.Save();
                    real.Session.FlushChanges();
                }
                else
                    return null;
            }

            // Delegates to the devices overload, which reads the newest record.
            return real.OriginalDev.LastPatientParams();
        }

        internal static DateTime? LastDateData(this PowerExt.devices dev)
        {
            if (dev == null)
                return null;

            var _db = dev.Session as PatientExt;
            // Only the two newest records of the first adapter are read; when the newest has no
            // data rows, the second is used, and with one record First and Last are the same
            // record.
            var recs = _db.qit_records.Where(r => r.adapters == dev.adapters[0]).OrderByDescending(r => r.RECORD_TIME).Take(2).ToList();
            if (!recs.Any())
                return null;
            PowerExt.records rec = recs.First();
            if (!rec.data.Any())
                rec = recs.Last();
            return rec?.RECORD_TIME;
        }

        internal static bool AlarmPressed(this PowerExt.devices dev)
        {

            if (dev == null)
                return false;
            var _db = dev.Session as PatientExt;
            var date = DateTime.Now - TimeSpan.FromDays(1);
            // Scans the last 24 hours newest first: a record with STATUS 0 ends the scan with
            // false, and the first record whose Status value has the Call bit set gives true, so a
            // press older than the latest zero-status record is not reported.
            foreach (var r in _db.qit_records.Where(r => r.adapters == dev.adapters[0] && r.RECORD_TIME > date).OrderByDescending(r => r.RECORD_TIME))
            {
                if (r.STATUS == 0)
                    return false;
                // GetValueOrDefault turns a missing Status value into 0, which has no Call bit.
                if (((byte)r.GetData(EParameter.Status)[0].GetValueOrDefault() & (byte)eParamStatus.Call) > 0)
                    return true;
                    
            }
            return false;
        }

        internal static Dictionary<EParameter, double> LastPatientParams(this PowerExt.devices dev)
        {
            if (dev == null)
                return null;

            var _db = dev.Session as PatientExt;
            var recs = _db.qit_records.Where(r => r.adapters == dev.adapters[0]).OrderByDescending(r => r.RECORD_TIME).Take(2).ToList();
            if (!recs.Any())
                return null;
            PowerExt.records rec = recs.First();
            if (!rec.data.Any())
                rec = recs.Last();
            // Keys are the parameters' logical IDs cast to EParameter; only Temp gets the device
            // offset. For example a raw Temp of 36.2 with offset 0.5 is stored as 36.7.
            return rec.data.ToDictionary(d => (EParameter)d.KeyIDs.adapter_parameters.LOGICAL_ID, v => (v.KeyIDs.adapter_parameters.LOGICAL_ID == (int)EParameter.Temp ? v.KeyIDs.records.adapters.devices.OffsetTemp() : 0) + v.MEASURE_VALUE);
        }

        internal static List<PowerExt.records> LastPeriodRecs(this PowerExt.customers cust, int hours)
        {
            if (cust == null)
                return null;

            // For hours = 24, after is now minus one day.
            var after = DateTime.Now.AddHours(-hours);
            // Keeps device assignments still open or ended inside the window.
            var patients = cust.PatientsDevices().Where(p => p.end_date >= after || p.end_date == null);
            var recs = new List<PowerExt.records>();

            foreach (var pat in patients)
            {
                // Assignments whose device has no OriginalDev or no adapter contribute no records.
                var adap = pat.real_device.OriginalDev?.adapters.FirstOrDefault();
                if (adap == null)
                    continue;

                // Records must fall after the assignment began, before it ended if it did, and
                // inside the window; a record whose RECORD_TIME is already collected is skipped,
                // so the first assignment seen wins and the times stay unique for the dictionaries
                // built from this list.
                foreach (var item in MainForm._db.qit_records.Where(r => r.adapters == adap && r.RECORD_TIME > (DateTime?)pat.begin_date && (pat.end_date == null || r.RECORD_TIME < pat.end_date) && r.RECORD_TIME >= after))
                    if (!recs.Any(r => r.RECORD_TIME == item.RECORD_TIME))
                        recs.Add(item);
            }
            return recs;
        }

        internal static Dictionary<DateTime, double> LastPeriodTemperature(this PowerExt.customers cust, int hours)
        {
            var recs = cust.LastPeriodRecs(hours);

            // One entry per Temp value, keyed by record time, with the device offset added as in
            // LastPatientParams.
            return recs.SelectMany(r => r.data).Where(d => d.KeyIDs.adapter_parameters.LOGICAL_ID == (int)EParameter.Temp).ToDictionary(d => d.KeyIDs.records.RECORD_TIME, d => d.MEASURE_VALUE + d.KeyIDs.records.adapters.devices.OffsetTemp());
        }

        internal static Dictionary<DateTime, double> LastPeriodButton(this PowerExt.customers cust, int hours)
        {
            var recs = cust.LastPeriodRecs(hours);

            // Only Status values with the Call bit set are kept, and every entry gets the constant
            // 38 rather than the reading.
            return recs.SelectMany(r => r.data).Where(d => d.KeyIDs.adapter_parameters.LOGICAL_ID == (int)EParameter.Status && ((byte)d.MEASURE_VALUE & (byte)eParamStatus.Call) > 0).ToDictionary(d => d.KeyIDs.records.RECORD_TIME, d => 38d);
        }

        internal static Dictionary<DateTime, double> LastPeriodReaction(this PowerExt.customers cust, int hours)
        {
            var recs = cust.LastPeriodRecs(hours);

            // Records with no data rows are the ones listed here, each mapped to the same constant
            // 38.
            return recs.Where(d => !d.data.Any()).ToDictionary(d => d.RECORD_TIME, d => 38d);
        }

        internal static float OffsetTemp(this PowerExt.devices dev)
        {
            // The settings default applies unless DEVICE_DATA holds def_max_temp_offset, which
            // then overrides it per device.
            float def_offset = MainForm.CurrentSettings.Def_Temp_Offset;
            if (!string.IsNullOrEmpty(dev.DEVICE_DATA))
            {
                var prop = JObject.Parse(dev.DEVICE_DATA);
                if (prop["def_max_temp_offset"] != null)
                    def_offset = prop["def_max_temp_offset"].Value<float>();
            }
            return def_offset;
        }
        internal static bool isSilent(this PowerExt.devices dev, bool set = false)
        {
            // The silent mark is a timestamp in DEVICE_DATA read by Silent.
            var silent = dev.Silent();
            if (silent != null)
            {
                // A mark younger than four hours keeps the device silent unless set is true; for
                // example a mark at 10:00 still holds at 13:00 but not at 15:00.
                if (silent.Value + TimeSpan.FromHours(4) > DateTime.Now && !set)
                    return true;

                // An expired mark, or any mark when set is true, is removed from DEVICE_DATA and
                // the change is flushed, so the method returns false and the next call finds no
                // mark.
                var dev_data = JObject.Parse(dev.DEVICE_DATA);
                dev_data.Remove("silent");
                dev.DEVICE_DATA = dev_data.ToString(Newtonsoft.Json.Formatting.None, new JsonConverter[0]);
                dev.Session.FlushChanges();
            }
            return false;
        }

        internal static DateTime? Silent(this PowerExt.devices dev)
        {
            if (!string.IsNullOrEmpty(dev.DEVICE_DATA))
            {
                // Returns null for empty DEVICE_DATA or when the silent key is absent.
                var prop = JObject.Parse(dev.DEVICE_DATA);
                if (prop["silent"] != null)
                    return prop["silent"].Value<DateTime>();
            }
            return null;
        }

        internal static List<float?> GetData(this PowerExt.records rec, params EParameter[] parameter)
        {
            var _db = rec.Session as PatientExt;

            var result = new List<float?>();

            var dev = rec.adapters.devices;
            float offset_temp = dev.OffsetTemp();

            // Reads the data rows of this record through its session.
            var data = _db.QueryInTransaction<PowerExt.data>().Where(d => d.KeyIDs.records == rec);

            // The result has one entry per requested parameter, in the order given.
            foreach (var par in parameter)
            {
                var offset = par == EParameter.Temp ? offset_temp : 0;
                var val = (float?)data.Where(d => d.KeyIDs.adapter_parameters.LOGICAL_ID == (int)par).Take(1).FirstOrDefault()?.MEASURE_VALUE;
                // A missing value stays null after adding the offset, since nullable arithmetic
                // keeps null.
                val = val + offset;
                result.Add(val);
            }

            return result;
        }

        /// <summary>
        /// Percentage runs linearly from min_battery (per device, from DEVICE_DATA) to max_battery
        /// (from settings), rounded and clamped to 0..100. For example, min 2.5, max 3.0 and
        /// voltage 2.8 give 0.3 / 0.5 * 100 = 60. Returns null when DEVICE_DATA is empty or has no
        /// "properties" object with min_battery.
        /// </summary>
        internal static float? GetChargeProcent(this PowerExt.devices dev, float voltage)
        {
            var dev_data = string.IsNullOrEmpty(dev.DEVICE_DATA) ? null : JObject.Parse(dev.DEVICE_DATA);
            if (dev_data?["properties"]?["min_battery"] == null)
                return null;
            float min_battery = dev_data["properties"]["min_battery"].Value<float>();
            float max_battery = MainForm.CurrentSettings.max_battery;
            var calc = (float)Math.Round((voltage - min_battery) / (max_battery - min_battery) * 100, 0);
            if (calc < 0)
                calc = 0;
            if (calc > 100)
                calc = 100;
            return calc;
        }

        internal static bool CompareProps(this PowerExt.devices device, int timer, float temperature = 0)
        {
            // Reload rereads the stored row, so the comparison sees DEVICE_DATA as it is in the
            // database rather than as cached in the session.
            device.Reload();
            var prop = JObject.Parse(device.DEVICE_DATA);
            if (prop["properties"] == null)
                return false;

            // period_def must be present; with timer 0 it must equal 0, and with a positive timer
            // it must equal the timer or be 65535. For example timer 30 passes with period_def 30
            // or 65535 but fails with 60.
            if (prop["properties"]["period_def"] == null || (timer == 0 && prop["properties"]["period_def"].Value<int>() != timer) || (timer > 0 && prop["properties"]["period_def"].Value<int>() != timer && !(prop["properties"]["period_def"].Value<int>() == 65535)))
                return false;

            // A positive temperature also requires max_temp to equal it exactly; temperature 0
            // skips this check.
            if (temperature > 0 && (prop["properties"]["max_temp"] == null || prop["properties"]["max_temp"].Value<float>() != temperature))
                return false;

            return true;
        }

        internal static bool CompareTemp(this PowerExt.devices device, float temperature)
        {
            device.Reload();
            var prop = JObject.Parse(device.DEVICE_DATA);
            if (prop["properties"] == null)
                return false;

            // Passes while the stored max_temp is at most the given temperature; for example 37.5
            // against a stored 38 fails. A temperature of 0 or less only requires the properties
            // object to exist.
            if (temperature > 0 && (prop["properties"]["max_temp"] == null || prop["properties"]["max_temp"].Value<float>() > temperature))
                return false;

            return true;
        }

    }
}
