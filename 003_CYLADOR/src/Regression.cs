using System;

namespace CYLADOR
{
    class Regression
    {
        private double dblSlope = 0;
        private double dblYIntercept = 0;
        private double dblRMSE = 0;

		// Calculated values based on a passed data set
		public double Slope// 'slope' of the fit
		{get{return dblSlope;}}

		public double RMSE// RMS error of the fit
		{get{return dblRMSE;}}

		public double Intercept //  y-intercept of the fit
		{get{return dblYIntercept;}}
		
		private double[] x ;
		private double[] y ;

		/// <summary>
		/// X and Y Coordinates for input data - will be used for regression analysis
		/// </summary>
		public void DataAdd(double[] X_Coordinate, double[] Y_Coordinate)
		{
		    x =  X_Coordinate;
			y =  Y_Coordinate;
		}
	
	
		public  void calcValues()
		{
			// Calculates the linear regression on the data array
            double sumSQRx, sumSQRy,xyProduct, topFraction, bottomFraction;
            double corrCoefficient;
            double xSqr = 0;
            double ySqr = 0;
            
            double xSum = 0;
            double ySum = 0;
            double xySum = 0;
            double xAvg, yAvg ;

			
			// Assumes y is at least as long as x; x.Length sets n everywhere.
			for (int loop = 0; loop < x.Length;loop++)
			{
	
				xySum = xySum + (x[loop] * y[loop]);		
				xSum = xSum + x[loop];
				ySum = ySum +y[loop] ;
				xSqr = xSqr + (x[loop] *x[loop]);
				ySqr = ySqr + (y[loop] *y[loop]);
	 
			}
            sumSQRx = xSqr - ((xSum * xSum)/x.Length);
            sumSQRy = ySqr - ((ySum * ySum)/x.Length);
            topFraction = (x.Length * xySum) - (xSum * ySum);
            bottomFraction = (x.Length * xSqr - (Math.Pow(xSum, 2)) ) * (x.Length * ySqr - (Math.Pow(ySum, 2)));
            xyProduct = xySum - ((ySum * xSum)/x.Length);


            // Least-squares slope; all x equal makes sumSQRx zero and the slope infinite or NaN.
            // Example: x 1,2,3 and y 2,4,6 give slope 2, intercept 0.
            dblSlope = (xyProduct)/sumSQRx;
            
            xAvg = xSum/x.Length;
            yAvg = ySum/x.Length;

            dblYIntercept = yAvg - (dblSlope * xAvg);
            // Computed but never exposed.
            corrCoefficient = topFraction/Math.Sqrt(bottomFraction);

        
			double diff = 0;
			dblRMSE = 0;
			for (int loop2 =0; loop2 < x.Length; loop2++)
			{
				diff = y[loop2] - dblYIntercept - (dblSlope * x[loop2]); 
				dblRMSE = dblRMSE + (diff * diff);
			}
            // Divides by n-2 because two parameters were fitted; fewer than three points gives
            // division by zero or a negative root.
            dblRMSE = Math.Sqrt(dblRMSE/(x.Length-2));	

		}
        
        
	}
}
