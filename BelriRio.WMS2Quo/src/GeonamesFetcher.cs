using System;
using System.Globalization;
using System.Xml;

using BelriRio.WMS2Quo.Properties;
using BelriRio.GPSCoords;

namespace BelriRio.WMS2Quo {
    public class GeonamesFetcher {

        string RawUrl = "";

        public GeonamesFetcher() {
            RawUrl = Settings.Default.GeonamesURL;
        }

        /// <summary>
        /// Converts a LatLon into a url, queries the url, and returns the
        /// name of the nearest settlement
        /// </summary>
        public string FindNearestName(LatLon WGS84) {
            string nearestName = "";

            // Placeholders must match those in the configured URL; the service reads a decimal
            // point whatever the current culture.
            string URL = RawUrl.Replace("__lat__", WGS84.Lat.ToString(CultureInfo.InvariantCulture));
            URL = URL.Replace("__lng__", WGS84.Lon.ToString(CultureInfo.InvariantCulture));

            XmlTextReader tr = new XmlTextReader(URL);
            tr.XmlResolver = null;

            try {
                while (tr.Read()) {
                    // Takes the text of the first "name" element only; returns an empty string when
                    // none is found.
                    if (tr.LocalName == "name") {
                        tr.Read();
                        nearestName = tr.Value;
                        break;
                    }
                }
            } finally {
                tr.Close();
            }

            return nearestName;
        }
    }
}
