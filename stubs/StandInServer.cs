// Stand-in for two outside services that WMS2Quo calls: the Geonames findNearby service and a
// WMS server's GetMap. It listens on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace BelriRio.Stubs {
    public class StandInServer : IDisposable {

        class Town {
            public string Name;
            public double Lat, Lon;
        }

        readonly List<Town> towns = new List<Town>();
        readonly HttpListener listener = new HttpListener();

        public StandInServer(int Port) {
            string gazetteer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "towns.csv");
            foreach (string line in File.ReadAllLines(gazetteer)) {
                if (line.StartsWith("#") || line.Trim() == "") continue;
                string[] parts = line.Split(',');
                towns.Add(new Town { Name = parts[0], Lat = double.Parse(parts[1], CultureInfo.InvariantCulture), Lon = double.Parse(parts[2], CultureInfo.InvariantCulture) });
            }

            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve() {
            while (listener.IsListening) {
                HttpListenerContext context;
                try {
                    context = listener.GetContext();
                } catch (HttpListenerException) {
                    return;
                } catch (ObjectDisposedException) {
                    return;
                }
                try {
                    Answer(context.Request, context.Response);
                } catch (Exception ex) {
                    Reply(context.Response, 400, "text/plain", Encoding.UTF8.GetBytes(ex.Message));
                }
            }
        }

        void Answer(HttpListenerRequest Request, HttpListenerResponse Response) {
            string path = Request.Url.AbsolutePath;
            if (path.EndsWith("/findNearby")) {
                double lat = double.Parse(Request.QueryString["lat"], CultureInfo.InvariantCulture);
                double lng = double.Parse(Request.QueryString["lng"], CultureInfo.InvariantCulture);
                Reply(Response, 200, "text/xml", FindNearby(lat, lng));
            } else if (path.EndsWith("/WMSServer") && Request.QueryString["REQUEST"] == "GetMap" && Request.QueryString["FORMAT"] == "image/gif"
                       && !string.IsNullOrEmpty(Request.QueryString["LAYERS"]) && (Request.QueryString["STYLES"] ?? "").Trim(',') == "") {
                // BBOX, SRS and the layer names are never read, so any box gets the same image,
                // and only a GIF request with empty STYLES is answered.
                int width = int.Parse(Request.QueryString["WIDTH"]);
                int height = int.Parse(Request.QueryString["HEIGHT"]);
                Reply(Response, 200, "image/gif", BlankGif(width, height));
            } else {
                Reply(Response, 400, "text/plain", Encoding.UTF8.GetBytes("Unknown request"));
            }
        }

        /// <summary>
        /// The gazetteer's town nearest to lat, lng by great-circle distance, as Geonames XML.
        /// </summary>
        byte[] FindNearby(double Lat, double Lng) {
            Town nearest = null;
            double nearestKm = double.MaxValue;
            foreach (Town town in towns) {
                double km = DistanceKm(Lat, Lng, town.Lat, town.Lon);
                if (km < nearestKm) {
                    nearest = town;
                    nearestKm = km;
                }
            }

            MemoryStream xml = new MemoryStream();
            XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings { Encoding = new UTF8Encoding(false) });
            // Only name, lat, lng and distance are written, while Geonames also returns fields
            // such as toponymName, geonameId and countryCode; a username or radius in the query is
            // ignored here.
            writer.WriteStartElement("geonames");
            writer.WriteStartElement("geoname");
            writer.WriteElementString("name", nearest.Name);
            writer.WriteElementString("lat", nearest.Lat.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("lng", nearest.Lon.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("distance", nearestKm.ToString("F3", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.Close();
            return xml.ToArray();
        }

        static double DistanceKm(double Lat1, double Lon1, double Lat2, double Lon2) {
            double deg2rad = Math.PI / 180;
            double dLat = (Lat2 - Lat1) * deg2rad;
            double dLon = (Lon2 - Lon1) * deg2rad;
            double h = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(Lat1 * deg2rad) * Math.Cos(Lat2 * deg2rad) * Math.Pow(Math.Sin(dLon / 2), 2);
            return 2 * 6371 * Math.Asin(Math.Sqrt(h));
        }

        /// <summary>
        /// A map renderer is not rebuilt: every map is a plain white image of the asked size.
        /// </summary>
        static byte[] BlankGif(int Width, int Height) {
            using (Bitmap map = new Bitmap(Width, Height))
            using (MemoryStream gif = new MemoryStream()) {
                using (Graphics g = Graphics.FromImage(map)) g.Clear(Color.White);
                map.Save(gif, ImageFormat.Gif);
                return gif.ToArray();
            }
        }

        static void Reply(HttpListenerResponse Response, int Status, string ContentType, byte[] Body) {
            Response.StatusCode = Status;
            Response.ContentType = ContentType;
            Response.ContentLength64 = Body.Length;
            Response.OutputStream.Write(Body, 0, Body.Length);
            Response.Close();
        }

        public void Dispose() {
            listener.Close();
        }
    }
}
