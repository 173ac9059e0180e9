using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

using BelriRio.GPSCoords;
using BelriRio.Stubs;
using BelriRio.WMS2Quo;
using BelriRio.WMS2Quo.Properties;

namespace BelriRio.Tests
{
    /// <summary>
    /// The map job through the main window, with the stand-in as the Geonames and WMS services.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        readonly StandInServer services;
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public MainFormTests()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            // Port 0 makes the system pick a free port; the probe is stopped so StandInServer can
            // bind the same port.
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            services = new StandInServer(port);

            string ServicesUrl = "http://127.0.0.1:" + port + "/";
            string GetMapUrl = Settings.Default.WMSURL_GetMap;
            Settings.Default.GeonamesURL = ServicesUrl + "findNearby?lat=__lat__&lng=__lng__";
            Settings.Default.WMSURL_GetMap = ServicesUrl + "WMSServer" + GetMapUrl.Substring(GetMapUrl.IndexOf('?'));
            Settings.Default.SaveToFolder = folder;
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            services.Dispose();
            Directory.Delete(folder, true);
        }

        static string GetMap(string QuoPosition)
        {
            using (MainForm form = new MainForm())
            {
                // Show creates the window and its controls before they are filled in and clicked.
                form.Show();
                ((TextBox)form.Controls.Find("txtQuoPosition", true)[0]).Text = QuoPosition;
                CheckedListBox layers = (CheckedListBox)form.Controls.Find("clbLayers", true)[0];
                layers.SetItemChecked(0, true);
                // Checks the first and third layers, so the list must hold at least three items or
                // SetItemChecked throws.
                layers.SetItemChecked(2, true);
                ((Button)form.Controls.Find("btnGetMap", true)[0]).PerformClick();
                // PerformClick raises Click on this thread, and the label is read as soon as it
                // returns.
                return form.Controls.Find("lblStatus", true)[0].Text;
            }
        }

        [Fact]
        public void GetMap_SavesTheMapAndItsQctUnderTheNearestName()
        {
            string status = GetMap("W 2.587910 N 51.454513");

            int side = Settings.Default.ImageSidePx;
            string map = Path.Combine(folder, "Bristol.gif");
            Assert.Equal("Saved " + map, status);
            using (Image image = Image.FromFile(map))
            {
                Assert.Equal(new Size(side, side), image.Size);
            }

            XmlDocument qct = new XmlDocument();
            qct.Load(Path.Combine(folder, "Bristol.qct"));
            XmlElement min = (XmlElement)qct.SelectSingleNode("/QCT/CalibrationPoints/Pts1");
            XmlElement max = (XmlElement)qct.SelectSingleNode("/QCT/CalibrationPoints/Pts2");
            // Pixel y grows downward, so Pts1 ties the bottom-left pixel (0, side) to easting
            // 355000, northing 170000, and Pts2 ties the top-right pixel (side, 0) to 360000,
            // 175000, one 5 km box.
            Assert.Equal(new[] { "0", side.ToString(), "355000", "170000" },
                new[] { min.GetAttribute("Xpix"), min.GetAttribute("Ypix"), min.GetAttribute("Xcrd"), min.GetAttribute("Ycrd") });
            Assert.Equal(new[] { side.ToString(), "0", "360000", "175000" },
                new[] { max.GetAttribute("Xpix"), max.GetAttribute("Ypix"), max.GetAttribute("Xcrd"), max.GetAttribute("Ycrd") });
        }

        [Fact]
        public void GetMap_UnderADecimalCommaCulture_NamesTheMapAfterTheNearestTown()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("Saved " + Path.Combine(folder, "Bristol.gif"), GetMap("W 2,587910 N 51,454513"));
            }
            finally
            {
                // Restored in finally so that later tests on this thread do not run under de-DE.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void GetMap_WithoutN_ShowsAnErrorAndSavesNothing()
        {
            string status = GetMap("W 2.587910 51.454513");

            Assert.NotEqual("", status);
            Assert.DoesNotContain("Saved", status);
            // The folder is new for this instance, so any file in it would come from this run.
            Assert.Empty(Directory.GetFiles(folder));
        }
    }

    /// <summary>
    /// The rules the map job rests on.
    /// </summary>
    public class MapRulesTests
    {
        [Fact]
        public void LatLonfromQuo_ReadsWestAsNegativeAndEastAsPositive()
        {
            QuoUtils Quo = new QuoUtils();
            // The leading and trailing spaces are accepted.
            LatLon west = Quo.LatLonfromQuo(" W 2.587910 N 51.454513 ");
            LatLon east = Quo.LatLonfromQuo("E 1.297400 N 52.630900");

            Assert.Equal(new[] { 51.454513, -2.587910 }, new[] { west.Lat, west.Lon });
            Assert.Equal(new[] { 52.6309, 1.2974 }, new[] { east.Lat, east.Lon });
        }

        /// <summary>
        /// Easting 623244 snaps down to 620000 and northing 308788 to 305000; adding 5000 to each
        /// gives 625000 and 310000, written as minE,minN,maxE,maxN.
        /// </summary>
        [Fact]
        public void Box_SnapsDownToABoxSideKmMultiple()
        {
            // Norwich is at easting 623244, northing 308788; with the default 5 km side.
            Assert.Equal("620000,305000,625000,310000", new WMSUtils().Box(new LatLon(52.6309, 1.2974)));
        }
    }
}
