/*
 * Computes the days remaining from the stored .sys record and mirrors the non-negative count into
 * the registry under globalPath, which must be set first.
 */
using System;
using System.Globalization;
using Microsoft.Win32;
using ValbeVik;

namespace SecureApp
{
    public class Secure
    {
        public string globalPath;

        // Days left: the licence runs TotalDays from RegisteredDate, then 30 days of extension.
        public string dayDifPutPresent_3year()
        {
            int daysleft;
            try
            {
                IxdeRoRegistry cr = GblVal.DeserialiseObject<IxdeRoRegistry>(GblVal.AppPath + "\\" + GblVal.eldirektfilename + ".sys");
                DateTime dtreg = DateTime.ParseExact(GblVal.Dycrypt(cr.RegisteredDate), "dd-MM-yyyy", CultureInfo.InvariantCulture);
                // With TotalDays 1095, daysleft is 1125 on the registration day and reaches 0 on
                // day 1125; using Date drops the time of day.
                daysleft = (dtreg.AddDays(Convert.ToDouble(cr.TotalDays) + 30) - DateTime.Now.Date).Days;
            }
            catch (Exception)
            {
                return "error";
            }

            // A failed read returns error before this line and leaves DaysLeft unchanged; a
            // negative count is stored as 0 but reported as expired.
            Registry.CurrentUser.CreateSubKey(globalPath).SetValue("DaysLeft", Math.Max(daysleft, 0).ToString());
            return daysleft < 0 ? "expired" : daysleft.ToString();
        }
    }
}
