using System;

namespace BelriRio.GPSCoords
{

    public class LatLon
    {
        private double lat, lon;
        public double Lat
        {
            get
            {
                return this.lat;
            }
        }
        public double Lon
        {
            get
            {
                return this.lon;
            }
        }
                
        public LatLon(double Lat, double Lon)
        {
            this.lat = Lat;
            this.lon = Lon;
        }
    }

    public class EastingNorthing
    {
        private int northing;
        private int easting;
        public int Northing
        {
            get
            {
                return this.northing;
            }
        }
        public int Easting
        {
            get
            {
                return this.easting;
            }
        }

        public EastingNorthing(int Easting, int Northing)
        {
            this.northing = Northing;
            this.easting = Easting;
        }
    }

    public class GBConverter
    {
        
        private static Double deg2rad = Math.PI/180;
        private static Double rad2deg = 180/Math.PI;
        public LatLon WGS84toOSGB36(LatLon WGS84, Double Height)
        {
            Double phi_rad = WGS84.Lat*deg2rad;
            Double lambda_rad = WGS84.Lon*deg2rad;

            //conversion params
            Double wgs84_a = 6378137.000; //semi-major radius
            Double wgs84_e_squared = 0.00669438037928458; //eccentricity squared
            Double wgs84_h = Height;
            Double airy830_a = 6377563.396; //semi-major radius
            Double airy830_e_squared = 0.0066705397616; //eccentricity squared
            //grid reference parameters
            Double tx = -446.448;
            Double ty = 125.157;
            Double tz = -542.060;
            Double rx = -0.1502;
            Double ry = -0.2470;
            Double rz = -0.8421;
            Double ds_ppm = 20.4894;
            // Scale is given in parts per million: 20.4894 ppm becomes 0.0000204894.
            Double ds = ds_ppm * 0.000001;


            //Equation 5.19 from Ordnance Survey:
            //v = a / sqrt(1 - e^2 sin^2 Phi)  //v replaced with WGS84_v
            Double WGS84_v = wgs84_a / Math.Sqrt(1 - wgs84_e_squared*(Math.Sin(phi_rad)*Math.Sin(phi_rad)));
            //Equation 5.20 from Ordnance Survey:
            //x = (v + H) cos Phi cos Lambda
            //y = (v + H) cos Phi sin Lambda
            //z = {(1-e^2) v + H} sin Phi
            Double WGS84_x = (WGS84_v + wgs84_h) * Math.Cos(phi_rad) * Math.Cos(lambda_rad);
            Double WGS84_y = (WGS84_v + wgs84_h) * Math.Cos(phi_rad) * Math.Sin(lambda_rad);
            Double WGS84_z = ((1 - wgs84_e_squared) * WGS84_v + wgs84_h) * Math.Sin(phi_rad);
            //Equation 5.34 from Ordnance Survey:
            //x = (1 + ds) (x_ + rz y_ - ry z_ + tx)
            //y = (1 + ds) (-rz x_ + y_ + rx z_ +ty)
            //z = (1 + ds) (ry x_ - rx y_ + z_ + tz)
            //and here we need to convert the rotations (rx, ry, rz) to radians
            //first, convert the rotation parameters from secs to rads
            Double rx_rad = rx / 3600 * deg2rad;
            Double ry_rad = ry / 3600 * deg2rad;
            Double rz_rad = rz / 3600 * deg2rad;
            //now do the conversion for the semi-final grid coordinates
            Double airy_x = (WGS84_x + WGS84_x*ds - WGS84_y*rz_rad + WGS84_z*ry_rad + tx);
            Double airy_y = (WGS84_x*rz_rad + WGS84_y + WGS84_y*ds - WGS84_z*rx_rad + ty);
            Double airy_z = (-1*WGS84_x*ry_rad + WGS84_y*rx_rad + WGS84_z + WGS84_z*ds + tz);

            //now do all of that again, but with the Airy 1830 ("OSGB36") parameters
            //Equation 5.23 from Ordnance Survey:
            //lambda = atan(y/x)
            //phi = atan[z + e^2 * v * sin Phi / sqrt(x^2 + y^2)] / (1 - e^2)
            Double airy_lambda = Math.Atan(airy_y / airy_x);
            Double p = Math.Sqrt(airy_x * airy_x + airy_y * airy_y);//p = sqrt(x^2 + y^2)
            //Equation 5.24 from Ordnance Survey
            //phi (k+1) = arctan[z_ + (v * e^2 sin phi_k) / p] / (1 - e^2) , k = 0, 1, 2...
            Double phi_k = Math.Atan(airy_z / (p * (1 - airy830_e_squared)));
            Double airy_v = airy830_a / Math.Sqrt(1 - airy830_e_squared*(Math.Sin(phi_k)*Math.Sin(phi_k)));
            Double tmp;
            Double y;
            y = 1;
            // Fixed-point refinement of latitude; stops once a step changes phi by no more than
            // 0.001 rad, so the result can be off by up to that much (about 0.06 degrees). airy_v
            // stays at its first-guess value on every pass.
            while(y>0.001){
                tmp = Math.Atan((airy_z + airy830_e_squared * airy_v * Math.Sin(phi_k)) / p);
                y = Math.Abs(tmp - phi_k);
                phi_k = tmp;
            }

            // Lat/Lon returned in degrees; height is not returned, so only the horizontal shift
            // survives.
            phi_k = phi_k * rad2deg;
            airy_lambda = airy_lambda * rad2deg; //convert back to degrees
            return new LatLon(phi_k, airy_lambda);
        }

        public EastingNorthing OSGB36toNG(LatLon OSGB36){
            Double phi = OSGB36.Lat * deg2rad;
            Double lambda = OSGB36.Lon * deg2rad;

            Double airy830_a = 6377563.396;
            Double airy830_b = 6356256.910;
            Double ng_center_e = 400000; //Easting of true origin
            // Negative because the true origin at 49N lies 100 km south of the false origin, so
            // northing = M - 100000.
            Double ng_center_n = -100000; //Northing of true origin
            Double f0 = 0.9996012717; //scale factor on the central meridian
            Double e2 = 0.0066705397616; //Eccentricity^2
            // Must match the true-origin longitude used in NGtoOSGB36, or the two directions will
            // not invert each other.
            Double ng_ref_long = -0.03490658503988659; //-2 degrees in radians
            Double ng_ref_lat = 0.8552113334772214; //49 degrees in radians
            // a and b are pre-scaled by F0, so nu, rho and M below already include the
            // central-meridian scale factor.
            Double a = airy830_a * f0;
            Double b = airy830_b * f0;

            Double sin2phi = Math.Sin(phi) * Math.Sin(phi);
            //v = a * F0 / sqrt(1 - e^2 * sinPhi^2)
            Double nu = a / Math.Sqrt(1 - e2 * sin2phi);
            //rho = v * (1-e^2)/(1-e^2*sinPhi^2)
            Double rho = nu * (1 - e2) / (1 - e2 * sin2phi);
            //eta^2 = v/rho - 1
            Double eta2 = nu / rho - 1;
            //lam = lambda - lambda_0
            Double lam = lambda - ng_ref_long;

            //start of a load of stuff adapted from 'A guide to coordinate systems in Great Britain' from Ordnance Survey
            Double IV = nu * Math.Cos(phi);
            Double cos3 = Math.Pow(Math.Cos(phi), 3);
            Double tan2 = Math.Tan(phi) * Math.Tan(phi);
            Double V = nu / 6 * cos3 * (nu / rho - tan2);
            Double cos5 = Math.Pow(Math.Cos(phi), 5);
            Double tan4 = Math.Pow(Math.Tan(phi), 4);
            Double VI = nu / 120 * cos5 * (5 - 18 * tan2 + tan4 + 14 * eta2 - 58 * tan2 * eta2);
            //E = E0 + IV*lam + V*lam^3 + VI*lam^5
            Double easting = ng_center_e + lam * IV + Math.Pow(lam, 3) * V + Math.Pow(lam, 5) * VI;

            //ns = (a-b)/(a+b);
            Double ns = (a-b)/(a+b);
            Double M = Marc(b, ns, ng_ref_lat, phi);
            Double I = M + ng_center_n;
            Double II = nu / 2 * Math.Sin(phi) * Math.Cos(phi);
            Double III = nu / 24 * Math.Sin(phi) * Math.Pow(Math.Cos(phi), 3) * (5 - Math.Pow(Math.Tan(phi), 2) + 9 * eta2);
            Double IIIA = nu / 720 * Math.Sin(phi) * cos5 * (61 - 58 * tan2 + tan4);
            //N = I + II*lam^2 + III*lam^4 + IIIA*lam^6
            Double northing = I + lam * lam * II + Math.Pow(lam, 4) * III + Math.Pow(lam, 6) * IIIA;
            // Convert.ToInt32 rounds to the nearest metre (halves to even), so sub-metre precision
            // is lost and the reverse conversion cannot return the exact input.
            return new EastingNorthing(Convert.ToInt32(easting), Convert.ToInt32(northing));
        }

    public LatLon OSGB36toWGS84(LatLon OSGB36, double Height)
    {
        /* Do phi/lam version first */
        double airy830_a    = 6377563.396;
        double airy830_b    = 6356256.910;

        double phi = OSGB36.Lat * deg2rad;
        double lam = OSGB36.Lon * deg2rad;

        /* convert from Lat,Lon to X,Y,Z */
        double e=(Math.Pow(airy830_a,2)-Math.Pow(airy830_b,2))/Math.Pow(airy830_a,2);
        double v = airy830_a/Math.Sqrt(1-e*Math.Pow(Math.Sin(phi),2));
        double x = (v+Height) * Math.Cos(phi) * Math.Cos(lam);
        e=(Math.Pow(airy830_a,2)-Math.Pow(airy830_b,2))/Math.Pow(airy830_a,2);
        v = airy830_a/Math.Sqrt(1-e*Math.Pow(Math.Sin(phi),2));
        double y = (v+Height) * Math.Cos(phi) * Math.Sin(lam);
        e=(Math.Pow(airy830_a,2)-Math.Pow(airy830_b,2))/Math.Pow(airy830_a,2);
        v = airy830_a/Math.Sqrt(1-e*Math.Pow(Math.Sin(phi),2));
        double z = (v*(1-e)+Height) * Math.Sin(phi);

        /* reverse helmert transformation */
        double t_x = 446.448;
        double t_y = -125.157;
        double t_z = 542.060;
        double r_x = 0.1502 / 3600 * deg2rad;
        double r_y = 0.2470 / 3600 * deg2rad;
        double r_z = 0.8421 / 3600 * deg2rad;
        double s_ppm = -20.4894;
        double s = s_ppm * 0.000001;
	
        double xp =  x + x*s - y*r_z + z*r_y + t_x;
        double yp =  x*r_z + y + y*s - z*r_x + t_y;
        double zp =  -1*x*r_y + y*r_x + z + z*s + t_z;

        // WGS84 semi-axes: output latitude is on the GRS80/WGS84 ellipsoid.
        double a = 6378137;
        double b = 6356752.313;

        /* convert X,Y,Z to Lat,Lon */
        double p = Math.Sqrt(Math.Pow(xp,2)+Math.Pow(yp,2));
        e=(Math.Pow(a,2)-Math.Pow(b,2))/Math.Pow(a,2);
        double Phi=Math.Atan2(zp,p*(1-e));
        double nu = a/Math.Sqrt(1-e*Math.Pow(Math.Sin(Phi),2));
        double PhiP = Math.Atan2(zp+e*nu*Math.Sin(Phi),p);

        // Converges to 1e-9 rad, recomputing nu from the latest Phi on each pass, so the result is
        // far tighter than the forward iteration in WGS84toOSGB36.
        while(Math.Abs(Phi-PhiP)>0.000000001){
            Phi=PhiP;
            nu = a/Math.Sqrt(1-e*Math.Pow(Math.Sin(Phi),2));
            PhiP = Math.Atan2(zp+e*nu*Math.Sin(Phi),p);
        }

        // Atan2 keeps the quadrant, unlike the Atan used in the forward direction.
        lam = Math.Atan2(yp,xp);
        
        /* convert to degrees */
        return new LatLon(PhiP*rad2deg, lam*rad2deg);
    }

    public LatLon NGtoOSGB36(EastingNorthing EN){
        double airy830_a    = 6377563.396;
		double airy830_b    = 6356256.910;
		int    ng_center_e  = 400000; 	             //Easting of true origin
		int    ng_center_n  = -100000; 	             //Northing of true origin
		// Rounded to one fewer digit than the 0.9996012717 in OSGB36toNG, so round trips can drift
		// by millimetres.
		double f0            = 0.999601272;  	     //scale factor on the central meridian
		double org_n         = 49;           	     //Latitude of true origin
		double org_e         = -2;          	     //Longitude of true origin
		double ref_lat       = org_n * deg2rad;				//Reference lat
		double ref_long      = org_e * deg2rad;				//Reference long
		double a             = airy830_a * f0;				//Length
		double b             = airy830_b * f0;                                 //Length
		
		
		/* Precalc stuff */
		double e2    = (Math.Pow(a,2)-Math.Pow(b,2))/Math.Pow(a,2);
		double n     = (a-b) / (a+b);
		
		/* convert to x,y coords */
		double eprime = EN.Easting - ng_center_e;
		// Easting is an int; eprime is the signed distance in metres from the central meridian,
		// e.g. 350000 gives -50000.
		double phiprime = (EN.Northing - ng_center_n)/a+ref_lat;
		// First guess for the footpoint latitude treats the arc as a straight run of length a from
		// the 49 degree origin.
		double M = Marc(b,n,ref_lat,phiprime);
		
		double phi = (EN.Northing-ng_center_n-M)/a+phiprime;
		// Steps phi until the meridional arc M matches the northing measured from the true origin
		// within 0.01 mm; on exit phi is the footpoint latitude used by every term below.
		while(Math.Abs(EN.Northing-ng_center_n-M)>0.00001){
	            phi = (EN.Northing-ng_center_n-M)/a+phiprime;
		    M = Marc(b,n,ref_lat,phi);
		    phiprime = phi;
		}

		/* calcs for phi */
		double v = a/Math.Sqrt(1-e2*Math.Pow(Math.Sin(phi),2));
		double p = v*(1-e2)/(1-e2*Math.Pow(Math.Sin(phi),2));
		double G = v/p-1;
		double T = Math.Tan(phi)/(2*p*v);
		double phi_const = Math.Tan(phi)/(24*p*Math.Pow(v,3))*(5+3*Math.Pow(Math.Tan(phi),2)+G-9*G*Math.Pow(Math.Tan(phi),2));
		double phi_const2 = Math.Tan(phi)/(720*p*Math.Pow(v,5))*(61+90*Math.Pow(Math.Tan(phi),2)+45*Math.Pow(Math.Tan(phi),4));
		
		// Series in eprime; terms alternate in sign and grow with eprime^2/(rho*v).
		double lat= (phi - Math.Pow(eprime,2)*T + Math.Pow(eprime,4)*phi_const - Math.Pow(eprime,6)*phi_const2)*rad2deg;
		
		/* calcs for lambda */
		double lambda_const1 = Math.Pow(Math.Cos(phi),-1)/v;
		double lambda_const = Math.Pow(Math.Cos(phi),-1)/(6*Math.Pow(v,3))*(v/p+2*Math.Pow(Math.Tan(phi),2));
		double lambda_const2 = Math.Pow(Math.Cos(phi),-1)/(120*Math.Pow(v,5))*(5+28*Math.Pow(Math.Tan(phi),2)+24*Math.Pow(Math.Tan(phi),4));
		
		double lambda_const3 = Math.Pow(Math.Cos(phi),-1)/(5040*Math.Pow(v,7))*(61+662*Math.Pow(Math.Tan(phi),2)+1320*Math.Pow(Math.Tan(phi),4)+720*Math.Pow(Math.Tan(phi),6));
		double lon=(ref_long+eprime*lambda_const1-Math.Pow(eprime,3)*lambda_const+Math.Pow(eprime,5)*lambda_const2-Math.Pow(eprime,7)*lambda_const3)*rad2deg;

		return (new LatLon(lat, lon));
	}
	
	/// <summary>
	/// Meridional arc from phi0 to phi, in metres once scaled by bf0 (b times F0); n is
	/// (a-b)/(a+b). Both angles are in radians.
	/// </summary>
	private double Marc(double bf0, double n, double phi0, double phi){
		return (bf0*((1+n+(5.0/4.0)*Math.Pow(n,2)+(5.0/4.0)*Math.Pow(n,3))*(phi-phi0)-(3*n+3*Math.Pow(n,2)+(21.0/8.0)*Math.Pow(n,3))*Math.Sin(phi-phi0)*Math.Cos(phi+phi0)+((15.0/8.0)*Math.Pow(n,2)+(15.0/8.0)*Math.Pow(n,3))*Math.Sin(2*(phi-phi0))*Math.Cos(2*(phi+phi0))-(35.0/24.0)*Math.Pow(n,3)*Math.Sin(3*(phi-phi0))*Math.Cos(3*(phi+phi0))));
	}
	}
}
