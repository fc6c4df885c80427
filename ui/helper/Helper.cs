/*
 * Small shared UI helpers: an id-based algebraic sum type, the server address from app settings,
 * fixed-format date conversion, SHA-512 hex hashing, and window and document type enums with alias
 * names.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace pl.com.lanvilia.merp.ui.helper
{
    public class Helper
    {
        #region Typy algebraiczne

        public class AlgebraicSum
        {
            public string id { get; set; }

            /// <summary>
            /// True only for ids under the basic operation prefix; a null id counts as not basic.
            /// </summary>
            public bool IsBasic()
            {
                return id != null && id.StartsWith("coreOperation.basic.");
            }

            /// <summary>
            /// Two sums are equal when their ids match, including both null. GetHashCode hashes the
            /// same id, so they work as dictionary keys.
            /// </summary>
            public override bool Equals(object obj)
            {
                var p = obj as AlgebraicSum;
                return p != null && id == p.id;
            }

            public override int GetHashCode()
            {
                return id == null ? 0 : id.GetHashCode();
            }
        }

        public class AlgebraicProduct
        {
            public long? id { get; set; }
        }

        #endregion

        #region Serwer

        public static class Server
        {
            public static string Url
            {
                // Read from the appSettings key on each access; when the key is missing, a fixed
                // local address is used.
                get { return ConfigurationManager.AppSettings["server"] ?? "http://127.0.0.1:8080/"; }
            }
        }

        #endregion

        #region Daty

        public static class NewDateTime
        {
            const string Format = "MM/dd/yyyy HH:mm:ss";

            public static DateTime? ToDateTime(string value)
            {
                DateTime date;
                // An exact match is required, so extra text, another field order or a null value
                // all give null.
                if (DateTime.TryParseExact(value, Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    return date;
                return null;
            }

            public static string ToString(DateTime? value)
            {
                return value == null ? null : value.Value.ToString(Format, CultureInfo.InvariantCulture);
            }

            // liczba dni od podanej daty do dziś
            public static int DateTimeNowSubstractStringDateTime(string value)
            {
                var date = ToDateTime(value);
                // Only the date parts are subtracted, so a value from yesterday at 23:59 gives 1.
                // Future dates give negative numbers, and unparseable text gives 0, the same as
                // today.
                return date == null ? 0 : (DateTime.Now.Date - date.Value.Date).Days;
            }
        }

        #endregion

        #region Hasła

        public static class HashSHA512
        {
            public static string GetSha512Hash(string value)
            {
                // Null is hashed like an empty string; the 64-byte digest becomes 128 lowercase
                // hex characters.
                var hash = SHA512.HashData(Encoding.UTF8.GetBytes(value ?? ""));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }

        #endregion

        #region Typy okien

        /// <summary>
        /// Inside Helper this name hides System.Enum, so code here must write System.Enum for the
        /// framework type.
        /// </summary>
        public static class Enum
        {
            public enum WindowTypes
            {
                /// <summary>
                /// Aliases share one value: every name on this row is 0, Edit and its aliases 1,
                /// Show 2, Delete 3, Select 4, Kopiuj 5, Help 6, PROFILE 7. Comparisons treat
                /// aliases as equal, and ToString may print any of them.
                /// </summary>
                Add, ADD = Add, Insert = Add, CREATE = Add, Dodaj = Add, dodaj = Add, Nowy = Add, nowy = Add,
                Edit, EDIT = Edit, MODIFY = Edit, Update = Edit, Change = Edit, UPGRADE = Edit, Edycja = Edit,
                Show, SHOW = Show, View = Show, Check = Show, PREVIEW = Show, wyswietl = Show,
                Delete, DELETE = Delete, Remove = Delete,
                Select, SELECT = Select,
                Kopiuj, kopiuj = Kopiuj,
                Help,
                PROFILE
            }

            public enum WarehouseDocument
            {
                /// <summary>
                /// PZ and its aliases are 0; WZ and its aliases are 1.
                /// </summary>
                PZ, Pz = PZ, GoodsReceipt = PZ,
                WZ, Wz = WZ, GoodsIssue = WZ
            }
        }

        #endregion
    }
}
