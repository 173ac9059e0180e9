using System;
using BelriRio.WMS2Quo.Properties;
using BelriRio.GPSCoords;


namespace BelriRio.WMS2Quo { 
    public class WMSUtils {
        /// <summary>
        /// Transforms a given LatLon in WGS84 to an OSGB36 Northing and Easting.
        /// It then rounds to the nearest box-side length below it. finally, it 
        /// returns the bounding box of that area as a string.
        /// </summary>
        public string Box(LatLon WGS84) {
            GBConverter GConv = new GBConverter();
            EastingNorthing EN = GConv.OSGB36toNG(GConv.WGS84toOSGB36(WGS84, 0d));
            
            // Integer division drops the metres, so 412345 m becomes 412 km before snapping to the
            // box side.
            int Y = EN.Northing/1000;
            int X = EN.Easting/1000;
            int BoxSide = Settings.Default.BoxSideKm;
            int remainder;
            // Only the remainder is used; subtracting it snaps down to a multiple of BoxSideKm,
            // e.g. 412 with side 5 gives 410.
            Math.DivRem(Y, BoxSide, out remainder);
            Y -= remainder;
            Math.DivRem(X, BoxSide, out remainder);
            X -= remainder;
            // Order is minX,minY,maxX,maxY in metres, e.g. "410000,285000,415000,290000" for a 5
            // km box.
            return (X) + "000," + (Y) + "000," + (X + BoxSide) + "000," + (Y + BoxSide) + "000"; 
        }
    }
}
