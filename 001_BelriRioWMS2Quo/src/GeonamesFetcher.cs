using System;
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

            // Placeholders must match those in the configured URL; ToString uses the current
            // culture, which may put a comma in the decimal.
            string URL = RawUrl.Replace("__lat__", WGS84.Lat.ToString());
            URL = URL.Replace("__lng__", WGS84.Lon.ToString());

            XmlTextReader tr = new XmlTextReader(URL);
            tr.XmlResolver = null;

            while (tr.Read()) {
                // Takes the text of the first "name" element only; returns an empty string when
                // none is found.
                if (tr.LocalName == "name") {
                    tr.Read();
                    nearestName = tr.Value;
                    break;
                }
            }

            tr.Close();

            return nearestName;
        }
    }
}
