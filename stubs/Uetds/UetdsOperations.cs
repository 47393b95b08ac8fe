// Part of the UETDS stand-in (see Program.cs), not the real service: the four operations TelneRen
// calls, working on trips kept in memory for the life of the process.
// Result codes (sonucKodu): 0 done; 1 unknown wsuser or wrong password; 2 a required field is
// missing or malformed; 3 no such trip of this user; 4 the trip is cancelled; 5 unknown cancel code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace CaldeTec.Stubs.Uetds
{
    /// <summary>
    /// yeniSeferEkleV3, sefereYukEkleV3, seferIptalEtV3 and servisTest over an in-memory trip
    /// list; every other operation is refused with NotSupportedException (a SOAP fault).
    /// </summary>
    public sealed class UetdsOperations
    {
        #region Fields

        /// <summary>
        /// The service's namespace, on the operation elements only; their children are unqualified.
        /// </summary>
        public static readonly XNamespace Namespace = "http://uetds.unetws.udhb.gov.tr/";

        private static readonly string[] _dateFormats = { "dd/MM/yyyy", "d/M/yyyy", "yyyy-MM-dd" };
        private static readonly string[] _tripFields = { "plaka1", "sofor1TCNo", "baslangicTarihi", "baslangicSaati", "bitisTarihi", "bitisSaati" };
        private static readonly string[] _loadFields = { "gonderenUnvan", "aliciUnvan", "yuklemeUlkeKodu", "bosaltmaUlkeKodu", "yukMiktariBirimi" };
        private static readonly string[] _loadCodeFields = { "yuklemeIlMernisKodu", "yuklemeIlceMernisKodu", "bosaltmaIlMernisKodu", "bosaltmaIlceMernisKodu" };

        private readonly Dictionary<string, string> _accounts;
        private readonly HashSet<string> _cancelCodes;
        private readonly Dictionary<long, Trip> _trips = new Dictionary<long, Trip>();
        private long _lastTripId = 100000;
        private long _lastLoadId = 500000;

        #endregion

        #region Ctor

        /// <summary>
        /// Creates the operations for the given accounts (username to password) and cancel codes.
        /// </summary>
        public UetdsOperations(Dictionary<string, string> accounts, IEnumerable<string> cancelCodes)
        {
            _accounts = accounts;
            _cancelCodes = new HashSet<string>(cancelCodes);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the "account user password" and "cancelCodes c1 c2 ..." lines of uetds.conf.
        /// </summary>
        public static UetdsOperations FromConfig(IEnumerable<string> lines)
        {
            var accounts = new Dictionary<string, string>();
            var cancelCodes = new List<string>();
            foreach (string[] words in lines.Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)))
            {
                if (words.Length == 3 && words[0] == "account")
                    accounts[words[1]] = words[2];
                else if (words.Length > 1 && words[0] == "cancelCodes")
                    cancelCodes.AddRange(words.Skip(1));
            }
            return new UetdsOperations(accounts, cancelCodes);
        }

        /// <summary>
        /// Runs the operation the body element names and returns its &lt;return&gt; element.
        /// </summary>
        public XElement Invoke(XElement operation)
        {
            if (operation.Name.Namespace != Namespace)
                throw new NotSupportedException("Unknown namespace " + operation.Name.NamespaceName + ".");

            switch (operation.Name.LocalName)
            {
                case "yeniSeferEkleV3":
                    return AddTrip(operation);
                case "sefereYukEkleV3":
                    return AddLoads(operation);
                case "seferIptalEtV3":
                    return CancelTrip(operation);
                case "servisTest":
                    return new XElement("return", Text(operation, "testMsj"));
                default:
                    throw new NotSupportedException("The UETDS stand-in does not offer " + operation.Name.LocalName + ".");
            }
        }

        private XElement AddTrip(XElement operation)
        {
            if (User(operation) is not string user)
                return Result(1, "Wrong username or password.");

            XElement input = Child(operation, "seferBilgileriInput");
            string error = Missing(input, _tripFields)
                ?? BadMoment(input, "baslangicTarihi", "baslangicSaati")
                ?? BadMoment(input, "bitisTarihi", "bitisSaati");
            if (error != null)
                return Result(2, error);

            var trip = new Trip { Id = ++_lastTripId, User = user };
            _trips.Add(trip.Id, trip);
            return Result(0, "Trip added.",
                new XElement("seferId", trip.Id),
                new XElement("firmaSeferNo", Text(input, "firmaSeferNo")));
        }

        private XElement AddLoads(XElement operation)
        {
            List<XElement> loads = operation.Elements().Where(e => e.Name.LocalName == "yukBilgileriInputList").ToList();
            int code = 0;
            string message = null;
            Trip trip = null;
            if (User(operation) is not string user)
                (code, message) = (1, "Wrong username or password.");
            else if (!long.TryParse(Text(operation, "seferId"), out long tripId) || !_trips.TryGetValue(tripId, out trip) || trip.User != user)
                (code, message) = (3, "No such trip of this user.");
            else if (trip.Cancelled)
                (code, message) = (4, "The trip is cancelled.");

            var results = new List<XElement>();
            for (int i = 0; i < loads.Count; i++)
            {
                string error = message ?? LoadError(loads[i]);
                long loadId = 0;
                if (error == null)
                {
                    loadId = ++_lastLoadId;
                    trip.LoadIds.Add(loadId);
                }
                results.Add(new XElement("uetdsEsyaSonuc",
                    new XElement("sonucKodu", error == null ? 0 : code == 0 ? 2 : code),
                    new XElement("sonucMesaji", error ?? "Load added."),
                    new XElement("sira", i + 1),
                    new XElement("firmaYukNo", Text(loads[i], "firmaYukNo")),
                    loadId > 0 ? new XElement("yukId", loadId) : null));
            }

            int refused = results.Count(r => (int)r.Element("sonucKodu") != 0);
            if (code == 0 && (loads.Count == 0 || refused > 0))
                (code, message) = (2, loads.Count == 0 ? "No loads were sent." : refused + " of " + loads.Count + " loads were refused.");
            return Result(code, message ?? "Loads added.", results.ToArray());
        }

        private XElement CancelTrip(XElement operation)
        {
            if (User(operation) is not string user)
                return Result(1, "Wrong username or password.");
            if (!long.TryParse(Text(operation, "seferId"), out long tripId) || !_trips.TryGetValue(tripId, out Trip trip) || trip.User != user)
                return Result(3, "No such trip of this user.");
            if (trip.Cancelled)
                return Result(4, "The trip is already cancelled.");
            if (!_cancelCodes.Contains(Text(operation, "seferIptalTurKodu") ?? string.Empty))
                return Result(5, "Unknown cancel code.");

            trip.Cancelled = true;
            return Result(0, "Trip cancelled.");
        }

        private string LoadError(XElement load)
        {
            string error = Missing(load, _loadFields)
                ?? BadMoment(load, "yuklemeTarihi", "yuklemeSaati")
                ?? BadMoment(load, "bosaltmaTarihi", "bosaltmaSaati");
            if (error != null)
                return error;
            foreach (string field in _loadCodeFields)
            {
                if (!int.TryParse(Text(load, field), out int number) || number <= 0)
                    return field + " must be a positive number.";
            }
            if (Text(load, "tasimaTuruKodu") is not ("1" or "2"))
                return "tasimaTuruKodu must be 1 or 2.";
            if (!long.TryParse(Text(load, "yukCinsId"), out _))
                return "yukCinsId must be a number.";
            if (!decimal.TryParse(Text(load, "yukMiktari"), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal quantity) || quantity <= 0)
                return "yukMiktari must be a positive number.";
            return null;
        }

        private string User(XElement operation)
        {
            XElement wsuser = Child(operation, "wsuser");
            string name = Text(wsuser, "kullaniciAdi");
            return name != null && _accounts.TryGetValue(name, out string password) && password == Text(wsuser, "sifre") ? name : null;
        }

        private static string Missing(XElement input, string[] fields)
        {
            string field = fields.FirstOrDefault(f => string.IsNullOrWhiteSpace(Text(input, f)));
            return field == null ? null : field + " is required.";
        }

        private static string BadMoment(XElement input, string dateField, string timeField)
        {
            bool valid = DateTime.TryParseExact(Text(input, dateField), _dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out _)
                && TimeSpan.TryParseExact(Text(input, timeField), @"h\:mm", CultureInfo.InvariantCulture, out _);
            return valid ? null : dateField + "/" + timeField + " must be a date (dd/MM/yyyy or yyyy-MM-dd) and a time (HH:mm).";
        }

        private static XElement Child(XElement parent, string name)
        {
            return parent?.Elements().FirstOrDefault(e => e.Name.LocalName == name);
        }

        private static string Text(XElement parent, string name)
        {
            return Child(parent, name)?.Value;
        }

        private static XElement Result(int code, string message, params object[] content)
        {
            return new XElement("return", new XElement("sonucKodu", code), new XElement("sonucMesaji", message), content);
        }

        #endregion

        #region Nested classes

        private sealed class Trip
        {
            public long Id { get; set; }
            public string User { get; set; }
            public bool Cancelled { get; set; }
            public List<long> LoadIds { get; } = new List<long>();
        }

        #endregion
    }
}
