/*
 * Builds prefixed identifier strings from random digits and the current local time, wraps long
 * text into lines, supplies a base view model with paging, message and data-manager state, and
 * returns SHA hashes as hex text. The shared static Random instances are read only inside
 * lock(syncLock), since System.Random is not thread-safe. The identifier methods concatenate a
 * fixed prefix, a time stamp and one of the padded random-number helpers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace DalsaVan.Models
{
    public class GenericUtility
    {
        /// <summary>
        /// Rng feeds only Create10DigitString, while GetRandom feeds the three numeric helpers;
        /// both share one lock.
        /// </summary>
        private static readonly Random Rng = new Random();
        private static readonly Random GetRandom = new Random();

        private static readonly Object syncLock = new object();
		private static string ConnStr { get; set; }

        /// <summary>
        /// Appends one digit per loop pass until exactly ten characters exist; each digit comes
        /// from Rng.Next(9), so it lies in 0 through 8.
        /// </summary>
        static string Create10DigitString()
        {
            var builder = new StringBuilder();
            lock (syncLock)
            { // synchronize
                while (builder.Length < 10)
                {
                    var ch = Rng.Next(9);
                    builder.Append(ch.ToString());
                }
            }
            return  builder.ToString();
        }

      
        
        /// <summary>
        /// Result is "CM" plus ten random digits plus twelve time digits, 24 characters; "hh" is
        /// the 12-hour clock, so 1 AM and 1 PM give the same hour digits.
        /// </summary>
        public static string GenerateCcmsComplaintId()
        {
            string randNum = Create10DigitString();
            DateTime curDate = DateTime.Now;
            string complaintNo = "CM" + randNum + curDate.ToString("yyMMddhhmmss");
            return complaintNo;
        }

        /// <summary>
        /// Same 24-character shape as the complaint id, but with the "EQ" prefix.
        /// </summary>
        public static string GenerateCcmsEnquiryId()
        {
            string randNum = Create10DigitString();
            DateTime curDate = DateTime.Now;
            string enquiryNo = "EQ" + randNum + curDate.ToString("yyMMddhhmmss");
            return enquiryNo;
        }

        /// <summary>
        /// Instance method, unlike its neighbours; the result is "SCHD", the fixed key "2", six
        /// date digits and five random digits, 16 characters in all.
        /// </summary>
        public string GenerateItsrId()
        {
            string keyId = "2";
            DateTime curDate = DateTime.Now;
            string itsrId = "SCHD" + keyId + curDate.ToString("yyMMdd") + GenerateRandomNumV2();
            return itsrId;
        }

        public static string GenerateAdahiBatch()
        {
            string keyId = "2";
            DateTime curDate = DateTime.Now;
            // "AD" + "2" + twelve time digits + five random digits gives 20 characters.
            string adahiBatch = "AD" + keyId + curDate.ToString("yyMMddhhmmss") + GenerateRandomNumV2();
            return adahiBatch;
        }

        public static string GenerateAdahiInvoiceNumber(string product)
        {
            var hijriCal = new System.Globalization.HijriCalendar();
            // GetYear returns the four-digit Hijri year, and Substring(2, 2) keeps its last two
            // digits, e.g. 1445 gives "45".
            string hijriYr = hijriCal.GetYear(DateTime.Now).ToString().Substring(2, 2);
            string batchIdPrefix = "07";
            // Substring(0, 7) keeps all seven padded digits, so the random part is the whole
            // helper result.
            return hijriYr + batchIdPrefix + product + GenerateRandomNum4Adahi().Substring(0, 7);
        }

        static string GenerateRandomNum()
        {
            string ramNumStr;
            lock (syncLock)
            { // synchronize
                // Next's upper bound is exclusive, giving 1 to 9,999,999, padded to nine digits,
                // so the first two digits are always zero, e.g. 42 becomes "000000042".
                int ramNum = GetRandom.Next(1, 10000000);
                ramNumStr = ramNum.ToString("000000000");
            }
            return ramNumStr;
        }

        static string GenerateRandomNum4Adahi()
        {
            string ramNumStr;
            lock (syncLock)
            { // synchronize
                // Gives 1 to 9,999,998, zero-padded to seven digits.
                int ramNum = GetRandom.Next(1, 9999999);
                ramNumStr = ramNum.ToString("0000000");
            }
            return ramNumStr;
        }

        static string GenerateRandomNumV2()
        {
            string ramNumStr;
            lock (syncLock)
            { // synchronize
                // Gives 1 to 9,999, padded to five digits, so the leading digit is always zero.
                int ramNum = GetRandom.Next(1, 10000);
                ramNumStr = ramNum.ToString("00000");
            }
            return ramNumStr;
        }

        public static string GenerateSidv2(string deptId)
        {
            // "SD", the department id as given, then nine padded random digits.
            return "SD" + deptId + GenerateRandomNum();
        }

        /// <summary>
        /// Wraps text into lines of at most 70 characters, each ended by AppendLine.
        /// </summary>
        public static string stringSplitter(string inString)
        {
            int lineWidth = 70;

            StringBuilder tmpString = new StringBuilder();

            while (inString.Length > 0)
            {
                int curChunkLength = inString.Length >= lineWidth ? lineWidth : inString.Length;
                String curChunk = inString.Substring(0, curChunkLength);
                char[] breakChars = { ' ', '\n' };
                int spaceIndex = curChunk.LastIndexOfAny(breakChars);
                // Breaks at the last space or newline in the chunk only while more than 70
                // characters remain; that break character is dropped, e.g. 100 characters with a
                // space at index 60 yield a 60-character line and 39 left over.
                if (spaceIndex != -1 && inString.Length > lineWidth)
                {
                    tmpString.AppendLine(inString.Substring(0, spaceIndex));
                    inString = inString.Substring(spaceIndex + 1);
                }
                else
                {
                    // With no break character, or with 70 or fewer characters left, the chunk is
                    // cut as is.
                    tmpString.AppendLine(inString.Substring(0, curChunkLength));
                    inString = inString.Substring(curChunkLength);
                }
            }

            return tmpString.ToString();
        }
    }

    public class CommonViewModel
    {
        /// <summary>
        /// Init is virtual and runs from this constructor, so a derived override executes before
        /// the derived constructor body.
        /// </summary>
        public CommonViewModel()
        {
            Init();
        }

        public bool PagePosted { get; set; }
        public int CurrentPageIndex { get; set; }
        public int PageCount { get; set; }

        public int maxRows { get; set; }

        public string CurUser { get; set; }
        public string EventCommand { get; set; }
        public bool IsValid { get; set; }

        public string Mode { get; set; }

        public int modelID { get; set; }

        public string EventArg { get; set; }
        public string user_type { get; set; }
        public long StatusID { get; set; }
        public string successMsg { get; set; }
		public string failureMsg { get; set; }

		public NCTOMISData.DataManagers.NBRDataManager NBRMgr { get; set; }
		public NCTOMISData.DataManagers.PSPDataMgr PSPMgr { get; set; }
		public NCTOMISData.DataManagers.PaymentDataMgr PaymentMgr { get; set; }

		//The validation error list
		public List<KeyValuePair<string,string>> ValidationErrors { get; set; }

        /// <summary>
        /// Sets paging to page 1 with five rows, empty messages and errors, new data managers and a
        /// fixed user name.
        /// </summary>
        protected virtual void Init()
        {
            CurrentPageIndex = 1;
            ValidationErrors = new List<KeyValuePair<string, string>>();
            EventCommand = String.Empty;
            successMsg = String.Empty;
            failureMsg = String.Empty;
            maxRows = 5;
			NBRMgr = new NCTOMISData.DataManagers.NBRDataManager();
			PSPMgr = new NCTOMISData.DataManagers.PSPDataMgr();
			PaymentMgr = new NCTOMISData.DataManagers.PaymentDataMgr();
			CurUser = "sampleuser";
           
        }

		/// <summary>
		/// Empty hook for derived view models to override.
		/// </summary>
		public virtual void PerformAction()
		{
			//Nothing here
		}
    }

    public static class SHA
    {
        public static string GenerateSHA256String(string inputString)
        {
            // Hashes the UTF-8 bytes; the 32-byte digest becomes 64 hex characters.
            SHA256 sha256 = SHA256.Create();
            byte[] bytes = Encoding.UTF8.GetBytes(inputString);
            byte[] hash = sha256.ComputeHash(bytes);
            return GetStringFromHash(hash);
        }

        public static string GenerateSHA512String(string inputString)
        {
            // The 64-byte digest becomes 128 hex characters.
            SHA512 sha512 = SHA512.Create();
            byte[] bytes = Encoding.UTF8.GetBytes(inputString);
            byte[] hash = sha512.ComputeHash(bytes);
            return GetStringFromHash(hash);
        }

        private static string GetStringFromHash(byte[] hash)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // "X2" writes each byte as two uppercase hex digits, e.g. 10 becomes "0A".
                result.Append(hash[i].ToString("X2"));
            }
            return result.ToString();
        }
    }
}
