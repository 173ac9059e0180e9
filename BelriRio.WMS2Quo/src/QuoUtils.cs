using System;
using System.Xml;
using System.IO;

using BelriRio.GPSCoords;
using BelriRio.WMS2Quo.Properties;


namespace BelriRio.WMS2Quo {
    public class QuoUtils {
        /// <summary>
        /// Returns a LatLon in WGS84 from a Quo format string
        /// </summary>
        /// <param name="QuoString">a Quo format string</param>
        public LatLon LatLonfromQuo(string QuoString) {
            QuoString = QuoString.Trim(); // trim up before and after

            // Expects the longitude part first, then 'N' and one separator character before the
            // latitude; a string with no 'N' makes n -1 and Substring throws.
            int n = QuoString.IndexOf('N');
            double Lat = Convert.ToDouble(QuoString.Substring(n + 2));
            // Skips the leading direction letter and a separator, and stops one character before
            // the 'N'.
            double Lon = Convert.ToDouble(QuoString.Substring(2, n - 3));
            if (QuoString[0] == 'W') Lon = -Lon; // if it's a W, then the number should be -ve
            return new LatLon(Lat, Lon);
        }

        /// <summary>
        /// Writes the Quo config file
        /// </summary>
        /// <param name="FileName">The name to give the 'qct' file</param>
        /// <param name="BBox">The bounding box for the map</param>
        public void WriteConfig(string FileName, string BBox) {
            string[] BBox_array = BBox.Split(',');

            string ImageSide = Settings.Default.ImageSidePx.ToString();

            // Write the Quo config file to accompany each map
            string ConfigFilePath = Path.Combine(Settings.Default.SaveToFolder, FileName + ".qct");
            XmlTextWriter ConfigFile = new XmlTextWriter(ConfigFilePath, System.Text.Encoding.Unicode);
            ConfigFile.WriteStartDocument();
            // Raw writes are not escaped or checked, so the element names and quoting must stay
            // well formed by hand.
            ConfigFile.WriteRaw(@"<QCT>");
            ConfigFile.WriteRaw(@"<MapProjection CrdSysId=""800""/>");
            ConfigFile.WriteRaw(@"<CalibrationPoints CrdSysId=""800"">");
            // Pixel (0, ImageSide) is the bottom-left corner, tied to minX,minY because image rows
            // grow downward while northings grow upward.
            ConfigFile.WriteRaw("<Pts1 Xpix=\"0\" Ypix=\"" + ImageSide + "\" Xcrd=\"" + BBox_array[0] + "\" Ycrd=\"" + BBox_array[1] + "\" />");
            // Pixel (ImageSide, 0) is the top-right corner, tied to maxX,maxY.
            ConfigFile.WriteRaw("<Pts2 Xpix=\"" + ImageSide + "\" Ypix=\"0\" Xcrd=\"" + BBox_array[2] + "\" Ycrd=\"" + BBox_array[3] + "\" />");
            ConfigFile.WriteRaw(@"</CalibrationPoints>");
            ConfigFile.WriteRaw("</QCT>");
            ConfigFile.Close();
        }
    }
}
