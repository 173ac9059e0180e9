using Xunit;

using BelriRio.GPSCoords;

namespace BelriRio.Tests
{
    public class GBConverterTests
    {
        // The Ordnance Survey's worked example: OSGB36 52°39'27.2531"N, 1°43'4.5177"E.
        static readonly LatLon OSExample = new LatLon(52 + 39 / 60d + 27.2531 / 3600d, 1 + 43 / 60d + 4.5177 / 3600d);

        [Fact]
        public void OSGB36toNG_GivesTheOSWorkedExample()
        {
            EastingNorthing EN = new GBConverter().OSGB36toNG(OSExample);
            Assert.Equal(651410, EN.Easting);
            Assert.Equal(313177, EN.Northing);
        }

        [Fact]
        public void NGtoOSGB36_ComesBackToTheOSWorkedExample()
        {
            LatLon LL = new GBConverter().NGtoOSGB36(new EastingNorthing(651410, 313177));
            // 1e-5 degrees is about a metre north-south and less east-west.
            Assert.InRange(LL.Lat, OSExample.Lat - 1e-5, OSExample.Lat + 1e-5);
            Assert.InRange(LL.Lon, OSExample.Lon - 1e-5, OSExample.Lon + 1e-5);
        }

        [Fact]
        public void WGS84toOSGB36_AndBack_ReturnsTheStartingPoint()
        {
            GBConverter GConv = new GBConverter();
            LatLon start = new LatLon(53.959, -1.0815);
            LatLon back = GConv.OSGB36toWGS84(GConv.WGS84toOSGB36(start, 0d), 0d);
            // 1e-6 degrees is about a tenth of a metre.
            Assert.InRange(back.Lat, start.Lat - 1e-6, start.Lat + 1e-6);
            Assert.InRange(back.Lon, start.Lon - 1e-6, start.Lon + 1e-6);
        }
    }
}
