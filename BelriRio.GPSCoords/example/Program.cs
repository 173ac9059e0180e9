using System;
using System.Globalization;

using BelriRio.GPSCoords;

namespace BelriRio.GPSCoords.Example
{
    /// <summary>
    /// Takes a WGS84 latitude and longitude, prints its National Grid easting/northing and the
    /// WGS84 latitude/longitude got back from them.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            LatLon WGS84 = new LatLon(double.Parse(args[0], CultureInfo.InvariantCulture), double.Parse(args[1], CultureInfo.InvariantCulture));
            GBConverter GConv = new GBConverter();

            EastingNorthing EN = GConv.OSGB36toNG(GConv.WGS84toOSGB36(WGS84, 0d));
            Console.WriteLine("Easting {0}, Northing {1}", EN.Easting, EN.Northing);

            LatLon back = GConv.OSGB36toWGS84(GConv.NGtoOSGB36(EN), 0d);
            Console.WriteLine("WGS84 back: {0:F6}, {1:F6}", back.Lat, back.Lon);
        }
    }
}
