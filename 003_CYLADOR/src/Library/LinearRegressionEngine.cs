using System;
using System.Collections.Generic;

namespace CYLADOR.Library
{
    /// <summary>
    /// Results of one simple linear regression: the fitted line and the standard error of the
    /// estimate. Clone keeps a copy of the results when the engine is run again.
    /// </summary>
    public class RegressionAnalysisResults : ICloneable
    {
        protected bool _regressionWasRunSuccessuly;
        protected float _regrFunctionSlope;
        protected float _regrFunctionIntercept;
        protected float _meanSquareError;

        public bool RegressionWasRunSuccessuly
        {
            get { return _regressionWasRunSuccessuly; }
        }

        public float RegrFunctionSlope
        {
            get { return _regrFunctionSlope; }
        }

        public float RegrFunctionIntercept
        {
            get { return _regrFunctionIntercept; }
        }

        /// <summary>
        /// Root of the residual sum of squares over n-2; 0 when fewer than three points were used.
        /// </summary>
        public float MeanSquareError
        {
            get { return _meanSquareError; }
        }

        public float GetPredictedVarValueAt(float independentVarValue)
        {
            return _regrFunctionIntercept + _regrFunctionSlope * independentVarValue;
        }

        public object Clone()
        {
            RegressionAnalysisResults results = new RegressionAnalysisResults();
            results._regressionWasRunSuccessuly = _regressionWasRunSuccessuly;
            results._regrFunctionSlope = _regrFunctionSlope;
            results._regrFunctionIntercept = _regrFunctionIntercept;
            results._meanSquareError = _meanSquareError;
            return results;
        }
    }

    /// <summary>
    /// Regresses variable 0 (dependent) on variable 1 over the values that a derived class hands
    /// in one observation at a time through _currTestVariableValues.
    /// </summary>
    public abstract class LinearRegressionEngine : RegressionAnalysisResults
    {
        protected float[] _currTestVariableValues;

        public LinearRegressionEngine(int numOfVariables)
        {
            _currTestVariableValues = new float[numOfVariables];
        }

        /// <summary>
        /// Starts the iteration over the observations.
        /// </summary>
        protected abstract void ResetArrayForNewIteration();

        /// <summary>
        /// Sets _currTestVariableValues to the next observation; false when none is left.
        /// </summary>
        protected abstract bool InitializeNextTestVariableValues();

        public virtual void ResetRegressionEngine()
        {
            ResetRegressionEngine_Results();
        }

        /// <summary>
        /// Fits the line through the observations with Regression. It fails with fewer than two
        /// observations or when all of them share one value of the independent variable.
        /// </summary>
        public void RunRegression()
        {
            ResetRegressionEngine_Results();

            List<double> x = new List<double>(20);
            List<double> y = new List<double>(20);

            ResetArrayForNewIteration();
            while (InitializeNextTestVariableValues())
            {
                y.Add(_currTestVariableValues[0]);
                x.Add(_currTestVariableValues[1]);
            }

            if (x.Count < 2)
                return;

            Regression regression = new Regression();
            regression.DataAdd(x.ToArray(), y.ToArray());
            regression.calcValues();

            if (double.IsNaN(regression.Slope) || double.IsInfinity(regression.Slope))
                return;

            _regrFunctionSlope = (float)regression.Slope;
            _regrFunctionIntercept = (float)regression.Intercept;
            _meanSquareError = x.Count > 2 ? (float)regression.RMSE : 0;
            _regressionWasRunSuccessuly = true;
        }

        private void ResetRegressionEngine_Results()
        {
            _regressionWasRunSuccessuly = false;
            _regrFunctionSlope = 0;
            _regrFunctionIntercept = 0;
            _meanSquareError = 0;
        }
    }
}
