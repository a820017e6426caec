/*
 * Derives a ten-digit lock code from a device identifier and LockID, and checks an entered key
 * against a scrambled form of that code. GetLockCode splices four LockID characters into the
 * padded device ID, checksums it with CRCTool, and scrambles the decimal result with BuildLockKey.
 * UnLock scrambles that code once more and compares it with the key. GetUnlockKey repeats only
 * that second scramble on a given code, so passing it LockID, the lock code and the same OldLock
 * yields the key UnLock accepts.
 */
using System;
using System.Text;

namespace ChangeVatCommerce
{
    /// <summary>
    /// This class provides an easy method for locking application execution.
    /// </summary>
    public class Locker
    {
        /// <summary>
        /// When false, BuildLockKey also shifts the first ten digits; it must match the OldLock
        /// value given to GetUnlockKey.
        /// </summary>
        public bool OldLock = false;

        CRCTool crcTool = new CRCTool();
        public Locker(string lockID)
        {
            this.LockID = lockID;
            // The CRC32 table must exist before GetLockCode calls crctablefast; otherwise every
            // checksum is 0.
            this.crcTool.Init(CRCTool.CRCCode.CRC32);

            if (this.UnLockKey == null)
                this.UnLockKey = "";
        }

        private string _LockID;
        public string UnLockKey = " ";
        /// <summary>
        /// Gets or sets a unique identifier of the software.
        /// </summary>
        public string LockID
        {
            get { return this._LockID; }
            set { this._LockID = value; }
        }

        /// <summary>
        /// Checks to see if the software can be unlocked with a given key.
        /// </summary>
        /// <param name="unLockKey">The unlock key.</param>
        /// <returns>True if the software can be unlocked, otherwise false.</returns>
        public bool UnLock(string unLockKey)
        {
            //get unlock code
            UnLockKey = unLockKey;
            string unLockCode = this.GetLockCode();

            int length = unLockCode.Length;
            int hd = 0;
            string lockID = LockID;
            // Sums the hex values of the first length characters of LockID, where length is the
            // lock code's length, then re-sums the decimal digits until one digit remains. Non-hex
            // characters and positions past the end throw and are skipped. Example: a sum of 45
            // gives 4+5 = 9.
            while (length > 1)
            {
                hd = 0;
                for (int ii = 0; ii != length; ii++)
                {
                    try
                    {
                        hd += Convert.ToInt32(lockID.Substring(ii, 1), 16);
                    }
                    catch (Exception)
                    {

                    }
                }
                lockID = hd.ToString();
                length = lockID.Length;
            }
            // With the ten-character lock code, the single digit 0 to 9 never triggers this
            // adjustment.
            if (hd > unLockCode.Length - 1)
                hd = hd - (unLockCode.Length);
            // The key must equal the lock code after this second scramble.
            BuildLockKey(ref unLockCode, hd, OldLock);


            // The comparison ignores surrounding spaces and letter case; a null key throws here.
            if (unLockCode.Trim().ToLower() == unLockKey.Trim().ToLower())
            {
                return true;

            }


            return false;
        }

        /// <summary>
        /// Checks to see if the software is locked.
        /// </summary>
        /// <returns>True if the software is locked, otherwise false.</returns>
        public bool IsLocked()
        {
            // Sends the stored key back through UnLock, which recomputes the lock code on every
            // call.
            return (!UnLock(UnLockKey));
        }

        /// <summary>
        /// Builds an unlock key for a corresponding software ID and Product Serial number
        /// </summary>
        /// <param name="lockID">ID of the software</param>
        /// <param name="ProductSerialNumber">ID for the target object.</param>
        /// <returns>String with the software ID.</returns>
        public static string GetUnlockKey(string lockID, string ProductSerialNumber, bool OldLock)
        {
            byte[] unlockData = System.Text.Encoding.ASCII.GetBytes(lockID);

            // Uses the same digit sum as UnLock, with the serial number's length bounding how many
            // LockID characters are summed, then scrambles the serial number itself.
            int length = ProductSerialNumber.Length;
            int hd = 0;
            while (length > 1)
            {
                hd = 0;
                for (int ii = 0; ii != length; ii++)
                {
                    try
                    {
                        hd += Convert.ToInt32(lockID.Substring(ii, 1), 16);
                    }
                    catch (Exception)
                    {

                    }
                }
                lockID = hd.ToString();
                length = lockID.Length;
            }
            if (hd > ProductSerialNumber.Length - 1)
                hd = hd - (ProductSerialNumber.Length);
            BuildLockKey(ref ProductSerialNumber, hd, OldLock);

            return ProductSerialNumber;
        }

        private static void BuildLockKey(ref string LockKey, int StartPos, bool OldLock)
        {
            byte[] code = System.Text.Encoding.ASCII.GetBytes(LockKey);
            int length = code.Length;

            // Each step swaps the byte at StartPos + cpt with the byte two places later, wrapping
            // by the length. Example: with length 10, StartPos 9 and cpt 0, indexes 9 and 1 are
            // swapped.
            for (short cpt = 0; cpt != length; cpt++)
            {

                int start = StartPos + cpt;
                int end = start + 2;
                if (end > length - 1)
                    end = end - length;
                if (start > length - 1)
                    start = start - length;

                if (end > length - 1)
                    end = end - length;
                if (start > length - 1)
                    start = start - length;

                //indexed byte swap
                byte temp = code[start];
                code[start] = code[end];
                code[end] = temp;
            }

            // Subtracts position + 1 from each of the first ten digits modulo 10, so '5' at index
            // 0 becomes '4' and '3' at index 9 stays '3'. A key shorter than ten bytes throws
            // here.
            if (!OldLock)
            {
                for (int index = 0; index < 10; index++)
                {

                    int ss = code[index] - 48;
                    ss = ss - (index + 1);
                    if (ss < 0)
                        ss = 10 + ss;
                    code[index] = (byte)(ss + 48);


                }
            }

            LockKey = System.Text.Encoding.ASCII.GetString(code);
        }

        public string GetLockCode()
        {

            string id = Locker.GetDeviceID();
            // Padding to at least 20 characters keeps the four writes below within range.
            while (id.Length < 20)
                id = id + "0";
            
            byte[] iddata = System.Text.Encoding.ASCII.GetBytes(id);
            byte[] Locdata = System.Text.Encoding.ASCII.GetBytes(this.LockID);

            // These writes read LockID characters 1, 8, 17 and 29, so LockID needs at least 30
            // ASCII characters.
            iddata[1] = Locdata[1];
            iddata[6] = Locdata[8];
            iddata[12] = Locdata[17];
            iddata[18] = Locdata[29];

            ulong ret = this.crcTool.crctablefast(iddata);

            // A uint has at most ten decimal digits, so the padding makes the code exactly ten
            // characters long.
            id = ret.ToString();
            while (id.Length < 10)
                id = "0" + id;

            int length = id.Length;
            int hd = 0;
            string lockID = LockID;
            while (length > 1)
            {
                hd = 0;
                for (int ii = 0; ii != length; ii++)
                {
                    try
                    {
                        // Braces and hyphens are skipped explicitly, and other non-hex characters
                        // throw into the catch, so the sum matches the one in UnLock.
                        if ((lockID.Substring(ii, 1) != "{") && (lockID.Substring(ii, 1) != "}") && (lockID.Substring(ii, 1) != "-"))
                            hd += Convert.ToInt32(lockID.Substring(ii, 1), 16);
                    }
                    catch (Exception)
                    {

                    }
                }
                lockID = hd.ToString();
                length = lockID.Length;
            }
            if (hd > id.Length - 1)
                hd = hd - (id.Length);
            BuildLockKey(ref id, hd, OldLock);

            return id;
        }

        private static string GetDeviceID()
        {

            // The device-specific input comes from TimePeriodLocker after SetLock is called with a
            // fixed identifier and 30.
            SOFTWARELOCKERLib.TimePeriodLocker lTimer = new SOFTWARELOCKERLib.TimePeriodLocker();
              lTimer.SetLock("{CFC69CE7-36C9-4f35-8039-6A16CE5457FC}", 30);

            return lTimer.GetLockCode();
        }
    }
}
