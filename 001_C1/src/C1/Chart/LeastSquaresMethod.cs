using System;
using System.ComponentModel;

namespace C1.Chart
{
    /// <summary>
    /// Provides basic methods for fitting functions to data series.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class LeastSquaresMethod
    {
        /// <summary>
        /// Fills the design matrix for a polynomial: column k holds x^k, or x^(k+1) when zero is
        /// set so no constant column exists. Example for x=2, nt=3 without zero: 1, 2, 4.
        /// </summary>
        private static void m_a(int np, int nt, double[] x, double[,] L, bool zero)
        {
            for (int j = 0; j < np; j++)
            {
                if (zero)
                {
                    L[j, 0] = x[j];
                    if (nt > 1) L[j, 1] = x[j] * x[j];
                }
                else
                {
                    L[j, 0] = 1;
                    if (nt > 1) L[j, 1] = x[j];
                }
                // Each higher power reuses the column before it, so columns 0 and 1 must already
                // be set.
                for (int k = 2; k < nt; k++) L[j, k] = x[j] * L[j, k - 1];
            }
        }

        /// <summary>
        /// Fills the Fourier design matrix: a constant column, then cos/sin pairs of rising
        /// frequency. Example for nt=5: 1, cos x, sin x, cos 2x, sin 2x.
        /// </summary>
        private static void m_b(int np, int nt, double[] x, double[,] L)
        {
            for (int j = 0; j < np; j++)
            {
                L[j, 0] = 1;
                if (nt > 1) L[j, 1] = Math.Cos(x[j]);
                if (nt > 2) L[j, 2] = Math.Sin(x[j]);
                for (int k = 3; k < nt; k++)
                {
                    // Integer division pairs columns 3 and 4 with frequency 2, columns 5 and 6
                    // with frequency 3, and so on.
                    int t1 = (k + 1) / 2;
                    if ((k % 2) == 1) L[j, k] = Math.Cos(t1 * x[j]);
                    else L[j, k] = Math.Sin(t1 * x[j]);
                }
            }
        }

        /// <summary>
        /// Takes logs of both axes for a power fit, ln|y| = ln a + b ln x. The sign of the first y
        /// is applied to every y, so all y must share that sign; returns the sign so the amplitude
        /// can be restored later.
        /// </summary>
        private static double m_c(int np, double[] x, double[] y, double[] xx, double[] yy)
        {
            int i;
            double sign = (y[0] < 0) ? -1.0 : 1.0;

            for (i = 0; i < np; i++)
            {
                // The log needs x > 0, so zero or negative x throws.
                if (x[i] <= 0) throw new Exception(ChartStrings.ErrorMessages.XValuesNotPositive);

                double _yi = sign * y[i];
                if (_yi <= 0) throw new Exception(ChartStrings.ErrorMessages.YValuesSameSign);

                xx[i] = Math.Log(x[i]);
                yy[i] = Math.Log(_yi);
            }

            return sign;
        }

        /// <summary>
        /// Linear design matrix [1, x] used for the log-transformed power fit.
        /// </summary>
        private static void m_d(int np, double[] x, double[,] L)
        {
            for (int j = 0; j < np; j++)
            {
                L[j, 0] = 1;
                L[j, 1] = x[j];
            }
        }

        /// <summary>
        /// Takes the log of y only for an exponential fit, ln|y| = ln a + b x, keeping x as is.
        /// Every y must share the sign of the first y; the sign is returned.
        /// </summary>
        private static double m_e(int np, double[] x, double[] y, double[] xx, double[] yy)
        {
            for (int j = 0; j < np; j++) xx[j] = x[j];
            double sign = (y[0] < 0) ? -1.0 : 1.0;
            for (int j = 0; j < np; j++)
            {
                double _yj = sign * y[j];
                if (_yj <= 0) throw new Exception(ChartStrings.ErrorMessages.ExpoFitYValuesSameSign);
                yy[j] = Math.Log(_yj);
            }

            return sign;
        }

        /// <summary>
        /// Linear design matrix [1, x] for the log-transformed exponential fit.
        /// </summary>
        private static void m_f(int np, double[] x, double[,] L)
        {
            for (int j = 0; j < np; j++)
            {
                L[j, 0] = 1;
                L[j, 1] = x[j];
            }
        }

        /// <summary>
        /// Takes the log of x only for a logarithmic fit; every x must share the sign of the first
        /// x, and that sign is returned.
        /// </summary>
        private static double m_g(int np, double[] x, double[] y, double[] xx, double[] yy)
        {
            for (int j = 0; j < np; j++) yy[j] = y[j];
            double sign = (x[0] < 0) ? -1.0 : 1.0;
            for (int j = 0; j < np; j++)
            {
                double _xj = sign * x[j];
                if (_xj <= 0) throw new Exception(ChartStrings.ErrorMessages.XValuesNotPositive);
                xx[j] = Math.Log(_xj);
            }

            return sign;
        }

        /// <summary>
        /// The column order is reversed here: column 0 holds ln x and column 1 holds the constant,
        /// so solution[0] is the slope.
        /// </summary>
        private static void m_h(int np, double[] x, double[,] L)
        {
            for (int j = 0; j < np; j++)
            {
                L[j, 0] = x[j];
                L[j, 1] = 1.0;
            }
        }

        /// <summary>
        /// Checks the sizes, clears the solution and fills L for the given fit type. Throws on
        /// fewer than 2 points, nt &lt; 1 or nt &gt; np.
        /// </summary>
        private static void m_i(int np, double[] x, double[] y, int nt, double[] solution, double[,] L, FitType fit, bool zero)
        {
            if (np < 2) throw new Exception(ChartStrings.ErrorMessages.LessThanTwoDataPoints);

            if (nt < 1) throw new Exception(ChartStrings.ErrorMessages.LessThanOneCoefficient);
            // Checked before Linear forces nt to 2, so a linear fit with nt = 1 still passes.
            if (nt > np) throw new Exception(ChartStrings.ErrorMessages.DataPointsLessThanTerms);

            for (int i = 0; i < nt; i++) solution[i] = 0;

            // This assignment changes only the local copy of nt.
            if (fit == FitType.Linear) nt = 2;

            switch (fit)
            {
                case FitType.Linear:
                case FitType.Polynom:
                    m_a(np, nt, x, L, zero);
                    break;
                case FitType.Power:
                    m_d(np, x, L);
                    break;
                case FitType.Exponent:
                    m_f(np, x, L);
                    break;
                case FitType.Logarithmic:
                    m_h(np, x, L);
                    break;
                case FitType.Fourier:
                    m_b(np, nt, x, L);
                    break;
            }
        }

        /// <summary>
        /// Builds the augmented normal equations (LᵀL | Lᵀy) into b, which has nt rows and nt+1
        /// columns; the last column holds Lᵀy. Only the upper triangle is computed and then
        /// mirrored.
        /// </summary>
        private static void m_j(int np, int nt, double[,] L, double[] y, double[,] b)
        {
            // normal form
            for (int k = 0; k < nt; k++)
            {
                double dum = 0;
                for (int j = 0; j < np; j++)
                    dum += y[j] * L[j, k];
                b[k, nt] = dum;
                for (int l = k; l < nt; l++)
                {
                    dum = 0;
                    for (int j = 0; j < np; j++) dum += L[j, l] * L[j, k];
                    b[l, k] = dum;
                    b[k, l] = dum;
                }
            }
        }

        /// <summary>
        /// Solves by the normal equations and Gaussian elimination with tolerance 0, so only an
        /// exactly zero pivot counts as singular.
        /// </summary>
        private static bool m_k(int np, int nt, double[,] L, double[] y, double[] solution)
        {
            double[,] einr = new double[nt, nt + 1];
            m_j(np, nt, L, y, einr);
            return m_l(einr, solution, 0.0);
        }

        /// <summary>
        /// Gaussian elimination with partial pivoting on an augmented matrix, done in place.
        /// Returns false and leaves solution unset when a pivot is not above tol.
        /// </summary>
        private static bool m_l(double[,] mat, double[] solution, double tol)
        {
            int max_ind;
            double hilf, max_one;
            bool no_null_diag = true;

            int _nt = mat.GetLength(0);

            // The matrix needs nt+1 columns and solution needs nt slots.
            if (solution.Length < _nt || mat.GetLength(1) < _nt + 1) throw new Exception(ChartStrings.ErrorMessages.MatrixDimensionIncorrect);

            for (int k = 0; k < _nt; k++)
            {
                max_ind = k;
                max_one = Math.Abs(mat[k, k]);

                for (int l = k + 1; l < _nt; l++)
                {
                    if (max_one < Math.Abs(mat[l, k]))
                    {
                        max_one = Math.Abs(mat[l, k]);
                        max_ind = l;
                    }
                }

                if (Math.Abs(max_one) > tol)
                {
                    // The swap starts at column k because the columns to the left are already zero
                    // in both rows.
                    for (int l = k; l <= _nt; l++)
                    {
                        hilf = mat[k, l];
                        mat[k, l] = mat[max_ind, l];
                        mat[max_ind, l] = hilf;
                    }

                    for (int l = k + 1; l < _nt; l++)
                    {
                        hilf = mat[l, k] / mat[k, k];
                        mat[l, k] = 0.0;
                        for (int j = k + 1; j <= _nt; j++)
                            mat[l, j] -= hilf * mat[k, j];
                    }
                }
                else
                {
                    no_null_diag = false;
                    break;
                }
            }

            // Backwards

            if (no_null_diag)
            {
                // Back substitution runs from the last row upward, so each row uses the solution
                // values already found below it.
                for (int k = _nt - 1; k >= 0; k--)
                {
                    solution[k] = mat[k, _nt];
                    for (int l = k + 1; l < _nt; l++) solution[k] -= mat[k, l] * solution[l];
                    solution[k] = solution[k] / mat[k, k];
                }
            }

            return no_null_diag;
        }

        /// <summary>
        /// Orthogonal (Gram-Schmidt) least squares, with a copy of a so the caller's matrix is not
        /// changed. The upper triangle of the factor is packed row by row into ata, which holds
        /// cols*(cols+1)/2 entries. Returns false when a column becomes all zero.
        /// </summary>
        private static bool m_m(int rows, int cols, double[,] a, double[] b, double[] solution)
        {
            if (rows <= 0 || cols <= 0) return false;

            double[] w = new double[rows];
            double[,] x = new double[rows, cols];
            double[] ata = new double[cols * (cols + 1) / 2];

            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    x[r, c] = a[r, c];
                }
            }

            int ataIndex = -1; // index into ata array
            bool retval = true;

            for (int c = 0; c < cols; c++)
            {
                double sumSq = 0.0; // sum squares

                for (int r = 0; r < rows; r++)
                {
                    // w keeps column c after the earlier columns have been projected out of it.
                    double temp = w[r] = x[r, c];
                    sumSq += temp * temp;
                }

                if (sumSq == 0.0)
                {
                    // no data in column c
                    retval = false;
                    break;
                }

                ata[++ataIndex] = sumSq;

                double dotProd = 0.0;

                for (int r = 0; r < rows; r++)
                {
                    dotProd += w[r] * b[r];
                }

                solution[c] = dotProd;

                for (int j = c + 1; j < cols; j++)
                {
                    dotProd = 0.0;

                    for (int r = 0; r < rows; r++)
                    {
                        dotProd += w[r] * x[r, j];
                    }

                    ata[++ataIndex] = dotProd;

                    // The off-diagonal entry is stored before this division, so ata keeps the
                    // unnormalised dot product.
                    dotProd /= sumSq;

                    for (int r = 0; r < rows; r++)
                    {
                        // Removes the component along w from each later column so that the later
                        // columns stay orthogonal to it.
                        x[r, j] -= w[r] * dotProd;
                    }
                }
            }

            if (retval)
            {
                // Walks ata backwards from the last diagonal entry. Going up one row moves the
                // index back by that row's length (cols - c), which c - ataRowStart adds after the
                // decrement.
                int ataRowStart = cols + 1; // keeps track of row start for A-transpose-A
                int c = cols;

                while (--c >= 0)
                {
                    int ataIndex2 = ataIndex - c;
                    double v = solution[c];

                    for (int r = c + 1; r < cols; r++)
                    {
                        v -= ata[r + ataIndex2] * solution[r];
                    }

                    solution[c] = v / ata[ataIndex];
                    ataIndex += c - ataRowStart;
                }
            }

            return retval;
        }

        /// <summary>
        /// Computes the fitted values and residuals against the original y. yy is the sign or
        /// correction factor; for power and exponential fits the log-space value is mapped back
        /// with yy*exp. Variance receives the residual sum of squares, not divided by anything.
        /// </summary>
        private static void m_n(int np, int nt, double yy, double[] y, double[] solution, double[,] L, double[] yfit, double[] residuals, ref double StandardDeviation, ref double Variance, FitType fit)
        {
            double rr = 0.0;
            for (int k = 0; k < np; k++)
            {
                yfit[k] = 0;
                for (int j = 0; j < nt; j++)
                {
                    yfit[k] += solution[j] * L[k, j];
                }
                switch (fit)
                {
                    case FitType.Exponent:
                        yfit[k] = yy * Math.Exp(yfit[k]);
                        break;
                    case FitType.Power:
                        yfit[k] = yy * Math.Exp(yfit[k]);
                        break;
                }
                residuals[k] = y[k] - yfit[k];
                rr += residuals[k] * residuals[k];
            }

            Variance = rr;

            // With as many terms as points the fit is exact and np - nt would be zero, so the
            // deviation is set to 0.
            if (np == nt)
            {
                StandardDeviation = 0;
            }
            else
            {
                StandardDeviation = Math.Sqrt(rr / (np - nt));
            }
        }

        /// <summary>
        /// Fits a function to a series of, using the least squares method.
        /// </summary>
        /// <param name="np">The number of data points.</param>
        /// <param name="x">The x values array.</param>
        /// <param name="y">The y values array.</param>
        /// <param name="nt">The order of the given type of function.</param>
        /// <param name="solution">The array to be filled in with coefficients solutuion.</param>
        /// <param name="fit">The fit type.</param>
        /// <returns>Returns True if the operation was successful. Otherwise, False.</returns>
        /// <example>
        /// <code>
        /// int np = 3; // my series has 3 data points
        /// int nt = 3; // I want to fit it to a parabola
        /// double[] solutionArray = new double[nt]; // nt = array size = the number of the solution coeffcients
        /// // my series, that looks as {(0;1), (1;2), (2;0)}
        /// double[] x = new double[np] { 0, 1, 2 };
        /// double[] y = new double[np] { 1, 2, 0};
        /// bool success = LeastSquaresMethod.SolveLeastSquares(np, x, y, nt, solutionArray, FitType.Polynom, false);
        /// </code>
        /// </example>
        public static bool SolveLeastSquares(int np, double[] x, double[] y, int nt, double[] solution, FitType fit, bool zero)
        {
            // Every exception, including the data checks that throw, is turned into a false
            // result.
            try
            {
                double yy = 0;
                double StandardDeviation = 0;
                return SolveLeastSquares(np, x, y, nt, solution, fit, null, null, ref yy, ref StandardDeviation, zero, false);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Fits a function to a series, using the least squares method.
        /// </summary>
        /// <param name="np">The number of data points.</param>
        /// <param name="x">The x values array.</param>
        /// <param name="y">The y values array.</param>
        /// <param name="nt">The order of the given type of function.</param>
        /// <param name="solution">The array to be filled in with coefficients solutuion.</param>
        /// <param name="fit">The fit type.</param>
        /// <param name="yfit">The y fitting array.</param>
        /// <param name="residuals">The residuals array.</param>
        /// <param name="StandardDeviation">Returns the standard deviation.</param>
        /// <param name="Variance">Returns the variance value.</param>
        /// <returns>Returns True if the operation was successful. Otherwise, False.</returns>
        /// <example>
        /// <code>
        /// int np = 3; // my series has 3 data points
        /// int nt = 3; // I want to fit it to a parabola
        /// double[] solutionArray = new double[nt]; // nt = array size = the number of the solution coeffcients
        /// double[] residuals = new double[np]; // first I am creating array for residuals
        /// double[] yfit = new double[np]; // and for y fit values
        /// double s = 0.0; // I want to get the standard deviation
        /// double v = 0.0;  // and the variance
        /// // my series, that looks as {(0;1), (1;2), (2;0)}
        /// double[] x = new double[np] { 0, 1, 2 };
        /// double[] y = new double[np] { 1, 2, 0};
        /// bool success = LeastSquaresMethod.SolveLeastSquares(np, x, y, nt, solutionArray, FitType.Polynom, yfit, residuals, ref s, ref v, false, false);
        /// </code>
        /// </example>
        public static bool SolveLeastSquares(int np, double[] x, double[] y, int nt, double[] solution, FitType fit, double[] yfit, double[] residuals, ref double StandardDeviation, ref double Variance, bool zero, bool orto)
        {
            double correction = 0.0;
            double[] _x = x;
            double[] _y = y;
            // These fits are solved as straight lines on log-transformed copies, so nt is fixed at
            // 2 whatever the caller passed.
            if (fit == FitType.Exponent || fit == FitType.Logarithmic || fit == FitType.Power)
            {
                nt = 2;
                _x = new double[np];
                _y = new double[np];
                switch (fit)
                {
                    case FitType.Power:
                        correction = m_c(np, x, y, _x, _y);
                        break;
                    case FitType.Exponent:
                        correction = m_e(np, x, y, _x, _y);
                        break;
                    case FitType.Logarithmic:
                        correction = m_g(np, x, y, _x, _y);
                        break;
                }
            }

            if (fit == FitType.Linear)
                nt = 2;

            if (zero && fit == FitType.Polynom)
            {
                // With zero set, the caller's solution[0] is kept as a fixed constant term and one
                // fewer coefficient is solved. It is shifted back in after the solve.
                correction = solution[0];
                nt = nt - 1;
            }

            var L = new double[np, nt];

            m_i(np, _x, _y, nt, solution, L, fit, zero);

            if (orto)
            {
                if (!m_m(np, nt, L, _y, solution))
                {
                    return false;
                }
            }
            else
            {
                if (!m_k(np, nt, L, _y, solution))
                {
                    return false;
                }
            }

            // Must run before the back-transform below, because m_n expects the coefficients still
            // in log space.
            if (yfit != null && residuals != null)
            {
                m_n(np, nt, correction, y, solution, L, yfit, residuals, ref StandardDeviation, ref Variance, fit);
            }


            switch (fit)
            {
                case FitType.Power:
                    // Turns ln a back into a and restores the sign taken from the data.
                    solution[0] = correction * Math.Exp(solution[0]);
                    break;

                case FitType.Exponent:
                    solution[0] = correction * Math.Exp(solution[0]);
                    break;

                case FitType.Logarithmic:
                    // Turns intercept c and slope s into the form used by Aproximate: s ln(kx)
                    // with k = e^(c/s). Example: c=2, s=1 gives k=e^2.
                    solution[1] = correction * Math.Exp(solution[1] / solution[0]);
                    break;

                case FitType.Polynom:
                    if (zero)
                    {
                        // Shifts the coefficients up one place so that solution[0] holds the fixed
                        // constant again.
                        for (int i = (solution.Length - 1); i > 0; i--)
                        {
                            solution[i] = solution[i - 1];
                        }
                        solution[0] = correction;
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Calculates the function value by using the given coefficients.
        /// </summary>
        /// <param name="fit">The fit type.</param>
        /// <param name="coeffs">The fit function coefficients.</param>
        /// <param name="xvalue">The x value.</param>
        /// <returns>Returns the function's value.</returns>
        public static double Aproximate(FitType fit, double[] coeffs, double xvalue)
        {
            double yvalue = 0.0;

            switch (fit)
            {
                case FitType.Linear:
                case FitType.Polynom:
                    // Evaluates the powers by running product. This covers a Linear fit with 2
                    // coefficients as well.
                    double p = 1.0;
                    for (int i = 0; i < coeffs.Length; i++)
                    {
                        if (i > 0) p *= xvalue;
                        yvalue += coeffs[i] * p;
                    }
                    break;

                case FitType.Power:
                    yvalue = coeffs[0] * Math.Pow(xvalue, coeffs[1]);
                    break;

                case FitType.Exponent:
                    yvalue = coeffs[0] * Math.Exp(xvalue * coeffs[1]);
                    break;

                case FitType.Logarithmic:
                    // Expects the coefficients from the logarithmic fit: slope first, then the
                    // scale inside the log.
                    yvalue = coeffs[0] * Math.Log(xvalue * coeffs[1]);
                    break;

                case FitType.Fourier:
                    yvalue = coeffs[0];
                    for (int i = 1; i < coeffs.Length; i++)
                    {
                        // Uses the same cos/sin frequency pairing as the Fourier design matrix, so
                        // the coefficients line up with it.
                        int t1 = (i + 1) / 2;
                        if ((i % 2) == 1) yvalue += coeffs[i] * Math.Cos(t1 * xvalue);
                        else yvalue += coeffs[i] * Math.Sin(t1 * xvalue);
                    }
                    break;
            }

            return yvalue;
        }

        /// <summary>
        /// Implements a constructor for the LeastSquaresMethod class.
        /// </summary>
        public LeastSquaresMethod()
        {
        }
    }
}
